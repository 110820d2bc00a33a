/*
 * Draws a two-pixel horizontal divider: a user control whose two one-pixel panels, gray over
 * white, are both docked to the top so they stretch to the control's width.
 */
#region Using Directives

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace CyriNor
{
	[ToolboxBitmap(typeof(DividerPanel))]
	public class DividerPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Top gray line at y 0; panel2 is the white line at y 1 beneath it.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.ComponentModel.Container components = null;

		#region Constructor
		
		public DividerPanel()
		{
			InitializeComponent();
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.GrayText;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(150, 1);
			this.panel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 1);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(150, 1);
			this.panel2.TabIndex = 1;
			// 
			// DividerPanel
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "DividerPanel";
			this.Size = new System.Drawing.Size(150, 2);
			this.ResumeLayout(false);

		}
		#endregion	
	}
}
