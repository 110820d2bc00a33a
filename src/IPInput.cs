/*
 * Provides a four-box IPv4 address entry control, with up to three digits per box and dot labels
 * between the boxes inside a bordered panel. KeyPress lets only digits and backspace in, and a
 * space jumps to the next box. TextChanged jumps onward once a box holds three characters, and
 * Leave clamps each box to its allowed range and warns with a message box. Value joins the boxes
 * into an IPAddress and splits one back into them. Enabled changes recolor all four boxes with the
 * configurable colors, and only the first box is a tab stop.
 */
#region Using Directives

using System;
using System.Net;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace CyriNor
{
	[ToolboxBitmap(typeof(IPInput))]
	public class IPInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Warning texts for Textbox_Leave: the "1" pair is shown for the first box (above 223,
		/// below 1 or not a number) and the "2" pair for the other boxes (above 255 or not a
		/// number); the properties below let callers replace them.
		/// </summary>
		private string m_strOverValueError1 = "Girdiğiniz değerin büyüklüğü en fazla 223 olmalıdır.";
		private string m_strLowerValueError1 = "Girdiğiniz değerin büyüklüğü 1 ile 223 arasında olmalıdır.";
		private string m_strLowerValueError2 = "Girdiğiniz değerin büyüklüğü 0 ile 255 arasında olmalıdır.";
		private string m_strOverValueError2 = "Girdiğiniz değerin büyüklüğü en fazla 255 olmalıdır.";
		private string m_strErrorCaption = "Hata";

		/// <summary>
		/// Colors applied by IPInput_EnabledChanged; "Control" and "WindowText" resolve by name to
		/// the system colors.
		/// </summary>
		private Color m_clBGColor_Enabled = Color.White;
		private Color m_clBGColor_Disabled = Color.FromName("Control");
		private Color m_clForeColor_Enabled = Color.FromName("WindowText");
		private Color m_clForeColor_Disabled= Color.Gray;

		private System.Windows.Forms.Panel panel_Main;
		private System.Windows.Forms.TextBox txt1;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.TextBox txt2;
		private System.Windows.Forms.TextBox txt3;
		private System.Windows.Forms.TextBox txt4;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl2;
		private System.ComponentModel.Container components = null;

		public IPInput()
		{
			InitializeComponent();
		}

		#region Properties

		/// <summary>
		/// Reads and writes the address as the four box texts; nothing is cached, so each get
		/// reparses the current text.
		/// </summary>
		public System.Net.IPAddress Value
		{	
			get 
			{
				if (txt1.Text.Trim().Length > 0 && txt2.Text.Trim().Length > 0 && txt3.Text.Trim().Length > 0 && txt4.Text.Trim().Length > 0) 
				{
					StringBuilder sb = new StringBuilder();

					sb.Append(this.txt1.Text);
					sb.Append(".");
					sb.Append(this.txt2.Text);
					sb.Append(".");
					sb.Append(this.txt3.Text);
					sb.Append(".");
					sb.Append(this.txt4.Text);
                    
					return IPAddress.Parse(sb.ToString());
				}
				else
					return IPAddress.Parse("127.0.0.1");
			}

			set
			{
				string ip = value.ToString();
				string[] ipsplit;
				
				ipsplit = ip.Split('.');

				// Each assignment raises that box's TextChanged handler where one is wired, so a
				// three-digit part such as 192 moves the selection on to the next box.
				this.txt1.Text = ipsplit[0];
				this.txt2.Text = ipsplit[1];
				this.txt3.Text = ipsplit[2];
				this.txt4.Text = ipsplit[3];

			}
		}

		public string OverValueError1
		{
			get { return m_strOverValueError1; }
			set { m_strOverValueError1 = value; }
		}

		public string LowerValueError1
		{
			get { return m_strLowerValueError1; }
			set { m_strLowerValueError1 = value; }
		}

		public string LowerValueError2
		{
			get { return m_strLowerValueError2; }
			set { m_strLowerValueError2 = value; }
		}

		public string OverValueError2
		{
			get { return m_strOverValueError2; }
			set { m_strOverValueError2 = value; }
		}

		public string ErrorCaption
		{
			get { return m_strErrorCaption; }
			set { m_strErrorCaption = value; }
		}

		/// <summary>
		/// The color setters only store the value; the control is recolored the next time Enabled
		/// changes.
		/// </summary>
		public Color BGColor_Enabled
		{
			get { return m_clBGColor_Enabled; }
			set { m_clBGColor_Enabled = value; }
		}

		public Color BGColor_Disabled
		{
			get { return m_clBGColor_Disabled; }
			set { m_clBGColor_Disabled = value; }
		}

		public Color ForeColor_Enabled
		{
			get { return m_clForeColor_Enabled; }
			set { m_clForeColor_Enabled = value; }
		}

		public Color ForeColor_Disabled
		{
			get { return m_clForeColor_Disabled; }
			set { m_clForeColor_Disabled = value; }
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel_Main = new System.Windows.Forms.Panel();
			this.txt4 = new System.Windows.Forms.TextBox();
			this.lbl3 = new System.Windows.Forms.Label();
			this.txt3 = new System.Windows.Forms.TextBox();
			this.lbl2 = new System.Windows.Forms.Label();
			this.txt2 = new System.Windows.Forms.TextBox();
			this.lbl1 = new System.Windows.Forms.Label();
			this.txt1 = new System.Windows.Forms.TextBox();
			this.panel_Main.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Main
			// 
			this.panel_Main.BackColor = System.Drawing.Color.Transparent;
			this.panel_Main.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_Main.Controls.Add(this.txt1);
			this.panel_Main.Controls.Add(this.lbl1);
			this.panel_Main.Controls.Add(this.txt2);
			this.panel_Main.Controls.Add(this.lbl2);
			this.panel_Main.Controls.Add(this.txt3);
			this.panel_Main.Controls.Add(this.lbl3);
			this.panel_Main.Controls.Add(this.txt4);
			this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_Main.Location = new System.Drawing.Point(0, 0);
			this.panel_Main.Name = "panel_Main";
			this.panel_Main.Size = new System.Drawing.Size(116, 20);
			this.panel_Main.TabIndex = 0;
			// 
			// txt4
			// 
			this.txt4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txt4.Dock = System.Windows.Forms.DockStyle.Right;
			this.txt4.Location = new System.Drawing.Point(90, 0);
			this.txt4.MaxLength = 3;
			this.txt4.Name = "txt4";
			this.txt4.Size = new System.Drawing.Size(20, 13);
			this.txt4.TabIndex = 6;
			this.txt4.TabStop = false;
			this.txt4.Text = "";
			this.txt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txt4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Textbox_KeyPress);
			this.txt4.Leave += new System.EventHandler(this.Textbox_Leave);
			// 
			// lbl3
			// 
			this.lbl3.Dock = System.Windows.Forms.DockStyle.Right;
			this.lbl3.Location = new System.Drawing.Point(80, 0);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(10, 16);
			this.lbl3.TabIndex = 5;
			this.lbl3.Text = ".";
			this.lbl3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txt3
			// 
			this.txt3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txt3.Dock = System.Windows.Forms.DockStyle.Right;
			this.txt3.Location = new System.Drawing.Point(60, 0);
			this.txt3.MaxLength = 3;
			this.txt3.Name = "txt3";
			this.txt3.Size = new System.Drawing.Size(20, 13);
			this.txt3.TabIndex = 4;
			this.txt3.TabStop = false;
			this.txt3.Text = "";
			this.txt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Textbox_KeyPress);
			this.txt3.TextChanged += new System.EventHandler(this.txt3_TextChanged);
			this.txt3.Leave += new System.EventHandler(this.Textbox_Leave);
			// 
			// lbl2
			// 
			this.lbl2.Dock = System.Windows.Forms.DockStyle.Right;
			this.lbl2.Location = new System.Drawing.Point(50, 0);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(10, 16);
			this.lbl2.TabIndex = 3;
			this.lbl2.Text = ".";
			this.lbl2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txt2
			// 
			this.txt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txt2.Dock = System.Windows.Forms.DockStyle.Right;
			this.txt2.Location = new System.Drawing.Point(30, 0);
			this.txt2.MaxLength = 3;
			this.txt2.Name = "txt2";
			this.txt2.Size = new System.Drawing.Size(20, 13);
			this.txt2.TabIndex = 2;
			this.txt2.TabStop = false;
			this.txt2.Text = "";
			this.txt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Textbox_KeyPress);
			this.txt2.TextChanged += new System.EventHandler(this.txt2_TextChanged);
			this.txt2.Leave += new System.EventHandler(this.Textbox_Leave);
			// 
			// lbl1
			// 
			this.lbl1.Dock = System.Windows.Forms.DockStyle.Right;
			this.lbl1.Location = new System.Drawing.Point(20, 0);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(10, 16);
			this.lbl1.TabIndex = 1;
			this.lbl1.Text = ".";
			this.lbl1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txt1
			// 
			this.txt1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txt1.Dock = System.Windows.Forms.DockStyle.Right;
			this.txt1.Location = new System.Drawing.Point(0, 0);
			this.txt1.MaxLength = 3;
			this.txt1.Name = "txt1";
			this.txt1.Size = new System.Drawing.Size(20, 13);
			this.txt1.TabIndex = 0;
			this.txt1.Text = "";
			this.txt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txt1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Textbox_KeyPress);
			this.txt1.TextChanged += new System.EventHandler(this.txt1_TextChanged);
			this.txt1.Leave += new System.EventHandler(this.Textbox_Leave);
			// 
			// IPInput
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel_Main);
			this.Name = "IPInput";
			this.Size = new System.Drawing.Size(116, 20);
			this.EnabledChanged += new System.EventHandler(this.IPInput_EnabledChanged);
			this.Load += new System.EventHandler(this.IPInput_Load);
			this.panel_Main.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events

		/// <summary>
		/// Digits and backspace go through; every other key is swallowed, and a space also moves to
		/// the next box, chosen by the sender's Name, so the last box ignores it.
		/// </summary>
		private void Textbox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b')
				return;

			e.Handled = true;
			
			if(e.KeyChar == ' ')
			{
				switch(((TextBox)sender).Name)
				{
					case "txt1": txt2.Select(); break;
					case "txt2": txt3.Select(); break;
					case "txt3": txt4.Select(); break;
				}
			}
		}

		/// <summary>
		/// Corrections clamp to the nearest bound. The first box goes to 223 or 1, and an empty
		/// first box becomes 1. Other boxes go to 255, and an empty one becomes 0. Text that is not
		/// digits alone (pasted past KeyPress) is corrected as an empty box. Each correction
		/// reselects the box so focus returns to the fixed value.
		/// </summary>
		private void Textbox_Leave(object sender, System.EventArgs e)
		{
			TextBox ctrl = (TextBox)sender;
			int value;

			if(ctrl == txt1)
			{
				// NumberStyles.None accepts digits only, so an empty box or one with spaces or a
				// sign fails TryParse and takes the else branch.
				if(int.TryParse(ctrl.Text, System.Globalization.NumberStyles.None, null, out value))
				{
					if(value > 223)
					{
						MessageBox.Show(this, OverValueError1, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						ctrl.Text = "223";
						ctrl.Select();
					}
					else if(value < 1)
					{
						MessageBox.Show(this, LowerValueError1, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						ctrl.Text = "1";
						ctrl.Select();
					}
				}
				else
				{
					MessageBox.Show(this, LowerValueError1, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ctrl.Text = "1";
					ctrl.Select();
				}
			}
			else
			{
				if(int.TryParse(ctrl.Text, System.Globalization.NumberStyles.None, null, out value))
				{
					// No lower check is needed here, since NumberStyles.None rejects a minus sign
					// and the smallest value it can parse is 0; e.g. 300 becomes 255.
					if(value > 255)
					{
						MessageBox.Show(this, OverValueError2, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						ctrl.Text = "255";
						ctrl.Select();
					}

				}
				else
				{
					MessageBox.Show(this, LowerValueError2, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ctrl.Text = "0";
					ctrl.Select();
				}
			}
		}

		/// <summary>
		/// Auto-advance: MaxLength is 3, so reaching three characters means the box is full; txt4
		/// has no such handler as it is the last box.
		/// </summary>
		private void txt1_TextChanged(object sender, System.EventArgs e)
		{
			if(txt1.Text.Length >= 3) txt2.Select();
		}

		private void txt2_TextChanged(object sender, System.EventArgs e)
		{
			if(txt2.Text.Length >= 3) txt3.Select();
		}

		private void txt3_TextChanged(object sender, System.EventArgs e)
		{
			if(txt3.Text.Length >= 3) txt4.Select();
		}

		/// <summary>
		/// Pushes the enabled or disabled color pair onto the control and all four boxes and
		/// toggles the boxes with it, reading the color fields at this moment.
		/// </summary>
		private void IPInput_EnabledChanged(object sender, System.EventArgs e)
		{
			if(Enabled)
			{
				this.BackColor = m_clBGColor_Enabled;
				txt1.BackColor = m_clBGColor_Enabled;
				txt2.BackColor = m_clBGColor_Enabled;
				txt3.BackColor = m_clBGColor_Enabled;
				txt4.BackColor = m_clBGColor_Enabled;
				
				this.ForeColor = m_clForeColor_Enabled;
				txt1.ForeColor = m_clForeColor_Enabled;
				txt2.ForeColor = m_clForeColor_Enabled;
				txt3.ForeColor = m_clForeColor_Enabled;
				txt4.ForeColor = m_clForeColor_Enabled;

				txt1.Enabled = true;
				txt2.Enabled = true;
				txt3.Enabled = true;
				txt4.Enabled = true;
			}
			else
			{
				this.BackColor = m_clBGColor_Disabled;
				txt1.BackColor = m_clBGColor_Disabled;
				txt2.BackColor = m_clBGColor_Disabled;
				txt3.BackColor = m_clBGColor_Disabled;
				txt4.BackColor = m_clBGColor_Disabled;
				
				this.ForeColor = m_clForeColor_Disabled;
				txt1.ForeColor = m_clForeColor_Disabled;
				txt2.ForeColor = m_clForeColor_Disabled;
				txt3.ForeColor = m_clForeColor_Disabled;
				txt4.ForeColor = m_clForeColor_Disabled;

				txt1.Enabled = false;
				txt2.Enabled = false;
				txt3.Enabled = false;
				txt4.Enabled = false;
			}
        }

		/// <summary>
		/// Selects the first box's text on load so typing replaces what is there.
		/// </summary>
		private void IPInput_Load(object sender, System.EventArgs e)
		{
			txt1.SelectAll();
		}

		#endregion
	}
}
