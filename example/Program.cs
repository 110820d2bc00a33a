#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace CyriNor.Example
{
	/// <summary>
	/// A form hosting one of each control: type an address and press the button to see its Value;
	/// the clock turns red after five seconds.
	/// </summary>
	public class Program : Form
	{
		private IPInput m_ipInput = new IPInput();
		private Label m_lblValue = new Label();

		public Program()
		{
			Text = "CyriNor";
			ClientSize = new Size(240, 110);

			m_ipInput.Location = new Point(10, 10);

			Button btnShow = new Button();
			btnShow.Text = "Show";
			btnShow.Location = new Point(140, 8);
			btnShow.Click += new EventHandler(this.btnShow_Click);

			m_lblValue.Location = new Point(10, 40);
			m_lblValue.Size = new Size(220, 20);

			DividerPanel divider = new DividerPanel();
			divider.Location = new Point(10, 65);
			divider.Width = 220;

			SmartClock clock = new SmartClock();
			clock.Location = new Point(10, 75);
			clock.Size = new Size(80, 24);
			clock.OverTime = TimeSpan.FromSeconds(5);
			clock.ChangeDisplayOnTimeOver = true;
			clock.TimeOverForeColor = Color.Red;

			Controls.AddRange(new Control[] { m_ipInput, btnShow, m_lblValue, divider, clock });
			clock.Start();
		}

		private void btnShow_Click(object sender, EventArgs e)
		{
			m_lblValue.Text = "Value: " + m_ipInput.Value;
		}

		[STAThread]
		public static void Main()
		{
			Application.Run(new Program());
		}
	}
}
