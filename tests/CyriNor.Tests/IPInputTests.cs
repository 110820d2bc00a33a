/*
 * Drives the four-box address control on a shown form, reaching the boxes by name and raising
 * protected key handlers through Host. The tests cover key filtering, automatic focus moves,
 * corrections with warnings when a box is left, Value round trips, and the colours applied by
 * Enabled.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

#endregion

namespace CyriNor.Tests
{
	public class IPInputTests
	{
		private IPInput m_ipInput = new IPInput();

		/// <summary>
		/// Boxes are named txt1 to txt4, from left to right.
		/// </summary>
		private TextBox Box(int part)
		{
			return Host.Child<TextBox>(m_ipInput, "txt" + part);
		}

		/// <summary>
		/// Returns Handled, so true means the box swallowed the key: a letter is rejected, while a
		/// digit and backspace pass.
		/// </summary>
		private bool Press(int part, char key)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(key);
			Host.Raise(Box(part), "OnKeyPress", e);
			return e.Handled;
		}

		[Fact]
		public void TypingPassesDigitsAndMovesToTheNextBox()
		{
			using(Form form = Host.Show(m_ipInput))
			{
				Assert.True(Press(1, 'a'));
				Assert.False(Press(1, '7'));
				Assert.False(Press(1, '\b'));

				m_ipInput.Value = IPAddress.Parse("10.20.30.40");
				Box(1).Select();
				Press(1, ' ');
				Assert.Same(Box(2), m_ipInput.ActiveControl);

				// Setting three digits through Text alone, with no key press, is enough to move
				// focus to the third box.
				Box(2).Text = "168";
				Assert.Same(Box(3), m_ipInput.ActiveControl);
			}
		}

		/// <summary>
		/// Leaves the box holding the text and returns the box's text. A timer closes each warning
		/// box, adding its caption and its strings (the message among them) to warnings.
		/// </summary>
		private string Leave(int part, string text, List<string[]> warnings, Form form)
		{
			// A Forms Timer ticks only while messages are pumped, so it closes each warning box
			// from inside that box's loop while the Select calls below wait.
			using(Timer closer = new Timer())
			{
				closer.Interval = 50;
				closer.Tick += delegate
				{
					foreach(Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
					{
						// The box's private string fields are read along with its caption, so the
						// message is found without knowing which field holds it.
						FieldInfo[] fields = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
						warnings.Add(new[] { box.Text }.Concat(fields.Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))).ToArray());
						box.Close();
					}
				};
				closer.Start();
				Box(part).Text = text;
				Box(part).Select();
				// Selecting the box and then another one triggers the first box's leave handling;
				// part 1 hands focus to part 2, and every other part hands it to part 1.
				Box(part == 1 ? 2 : 1).Select();
			}
			return Box(part).Text;
		}

		[Fact]
		public void LeavingABoxCorrectsItWithAWarning()
		{
			m_ipInput.ErrorCaption = "Caption";
			m_ipInput.OverValueError1 = "over1";
			m_ipInput.LowerValueError1 = "lower1";
			m_ipInput.OverValueError2 = "over2";
			m_ipInput.LowerValueError2 = "lower2";
			using(Form form = Host.Show(m_ipInput))
			{
				m_ipInput.Value = IPAddress.Parse("10.20.30.40");
				// Trace: part 1 takes 1 to 223, so 224 becomes 223, and 0 or unparsable text
				// becomes 1; part 3 takes 0 to 255, so 256 and -5 are clamped.
				var cases = new[]
				{
					new { Part = 1, Text = "224", Fixed = "223", Message = "over1" },
					new { Part = 1, Text = "0", Fixed = "1", Message = "lower1" },
					new { Part = 1, Text = "ab", Fixed = "1", Message = "lower1" },
					new { Part = 3, Text = "256", Fixed = "255", Message = "over2" },
					new { Part = 3, Text = "-5", Fixed = "0", Message = "lower2" },
				};
				foreach(var c in cases)
				{
					List<string[]> warnings = new List<string[]>();
					Assert.Equal(c.Fixed, Leave(c.Part, c.Text, warnings, form));
					Assert.Single(warnings);
					Assert.Equal("Caption", warnings[0][0]);
					Assert.Contains(c.Message, warnings[0]);
				}

				// In-range text, including the edges 223 for part 1 and 0 for part 4, is kept
				// without a warning.
				List<string[]> none = new List<string[]>();
				Assert.Equal("223", Leave(1, "223", none, form));
				Assert.Equal("0", Leave(4, "0", none, form));
				Assert.Empty(none);
			}
		}

		[Fact]
		public void ValueReadsBackWhatWasSet()
		{
			using(Form form = Host.Show(m_ipInput))
			{
				m_ipInput.Value = IPAddress.Parse("192.168.1.20");
				Assert.Equal(IPAddress.Parse("192.168.1.20"), m_ipInput.Value);
				Assert.True(Box(1).Left < Box(2).Left && Box(2).Left < Box(3).Left && Box(3).Left < Box(4).Left);

				// With one box emptied, Value falls back to the loopback address rather than a
				// partial one.
				Box(3).Text = "";
				Assert.Equal(IPAddress.Parse("127.0.0.1"), m_ipInput.Value);
			}
		}

		[Fact]
		public void EnabledAppliesTheStoredColours()
		{
			m_ipInput.BGColor_Disabled = Color.Silver;
			m_ipInput.ForeColor_Disabled = Color.Maroon;
			m_ipInput.BGColor_Enabled = Color.Ivory;
			m_ipInput.ForeColor_Enabled = Color.Navy;
			using(Form form = Host.Show(m_ipInput))
			{
				foreach(bool enabled in new[] { false, true })
				{
					m_ipInput.Enabled = enabled;
					Color back = enabled ? Color.Ivory : Color.Silver;
					Color fore = enabled ? Color.Navy : Color.Maroon;
					Assert.Equal(back, m_ipInput.BackColor);
					Assert.Equal(fore, m_ipInput.ForeColor);
					for(int part = 1; part <= 4; part++)
					{
						Assert.Equal(back, Box(part).BackColor);
						Assert.Equal(fore, Box(part).ForeColor);
						Assert.Equal(enabled, Box(part).Enabled);
					}
				}
			}
		}
	}
}
