/*
 * Checks that a shown divider lays out two one-pixel strips: a gray-text one on its top row, and a
 * white one on the row below it.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using Xunit;

#endregion

namespace CyriNor.Tests
{
	public class DividerPanelTests
	{
		[Fact]
		public void LayoutPutsGrayStripAboveWhiteStrip()
		{
			DividerPanel divider = new DividerPanel();
			using(Form form = Host.Show(divider))
			{
				Control top = divider.GetChildAtPoint(new Point(5, 0));
				Control under = divider.GetChildAtPoint(new Point(5, 1));
				Assert.Equal(SystemColors.GrayText, top.BackColor);
				Assert.Equal(1, top.Height);
				Assert.Equal(Color.White, under.BackColor);
				Assert.Equal(1, under.Height);
			}
		}
	}
}
