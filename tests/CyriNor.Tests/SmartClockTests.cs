/*
 * Checks the clock's counting, wrapping, stop, reset and restart, along with its one-shot
 * time-over event and restyling. Ticks are raised by reflection on the private one-second timer,
 * so no test waits in real time. Handlers that count ticks and time-overs are attached through
 * Use.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

#endregion

namespace CyriNor.Tests
{
	public class SmartClockTests
	{
		private SmartClock m_clock;
		private int m_iTicks = 0;
		private int m_iTimeOvers = 0;

		private SmartClock Use(SmartClock clock)
		{
			m_clock = clock;
			m_clock.M_ClockTickHandler += delegate { m_iTicks++; };
			m_clock.M_TimeOverHandler += delegate { m_iTimeOvers++; };
			return clock;
		}

		private Label Clock
		{
			get { return Host.Child<Label>(m_clock, "lblClock"); }
		}

		/// <summary>
		/// Raises the one-second timer's Tick as often as given, without waiting.
		/// </summary>
		private string Tick(int count)
		{
			object timer = typeof(SmartClock).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_clock);
			for(int i = 0; i < count; i++)
				Host.Raise(timer, "OnTick", EventArgs.Empty);
			return Clock.Text;
		}

		[Fact]
		public void TicksAdvanceTheClockAndStopResetRestartAct()
		{
			using(Form form = Host.Show(Use(new SmartClock())))
			{
				m_clock.OverTime = TimeSpan.FromHours(1);
				m_clock.Start();
				Assert.Equal("00:00:59", Tick(59));
				Assert.Equal("00:01:00", Tick(1));
				Assert.Equal(60, m_iTicks);
				// Trace: 59 + 1 + 86339 ticks make 86399 seconds, shown as 23:59:59; one more tick
				// wraps the display to 00:00:00.
				Assert.Equal("23:59:59", Tick(23 * 3600 + 58 * 60 + 59));
				Assert.Equal("00:00:00", Tick(1));

				Tick(5);
				// Stop zeroes ElapsedTime, yet after Start the display keeps counting on from
				// 00:00:05, so the text and the elapsed span are held apart.
				m_clock.Stop();
				Assert.False(m_clock.Started);
				Assert.Equal(TimeSpan.Zero, m_clock.ElapsedTime);
				m_clock.Start();
				Assert.Equal("00:00:06", Tick(1));

				m_clock.Reset();
				Assert.False(m_clock.Started);
				Assert.Equal("00:00:00", Clock.Text);
				m_clock.Restart();
				Assert.True(m_clock.Started);
				Assert.Equal("00:00:01", Tick(1));
				Assert.Equal(0, m_iTimeOvers);
			}
		}

		[Fact]
		public void TimeOverFiresOnceAndRestylesUntilReset()
		{
			Font font = new Font(FontFamily.GenericSerif, 20);
			Use(new SmartClock(font, Color.Blue, Color.White));
			m_clock.ChangeDisplayOnTimeOver = true;
			m_clock.TimeOverFont = new Font(FontFamily.GenericMonospace, 12, FontStyle.Bold);
			m_clock.TimeOverForeColor = Color.Red;
			m_clock.TimeOverBackColor = Color.Yellow;
			using(Form form = Host.Show(m_clock))
			{
				m_clock.OverTime = TimeSpan.FromHours(1);
				m_clock.Start();
				Tick(2);
				Assert.Equal(0, m_iTimeOvers);
				Assert.Equal(Color.Blue, Clock.ForeColor);

				// Dropping OverTime to zero makes the next tick exceed it; the three ticks that
				// follow still raise the event only once.
				m_clock.OverTime = TimeSpan.Zero;
				Tick(3);
				Assert.Equal(1, m_iTimeOvers);
				Assert.Same(m_clock.TimeOverFont, Clock.Font);
				Assert.Equal(Color.Red, Clock.ForeColor);
				Assert.Equal(Color.Yellow, Clock.BackColor);

				// Restart restores the constructor's font and colours and re-arms the event, which
				// then fires again on the next tick.
				m_clock.Restart();
				Assert.Same(font, Clock.Font);
				Assert.Equal(Color.Blue, Clock.ForeColor);
				Assert.Equal(Color.White, Clock.BackColor);
				Tick(1);
				Assert.Equal(2, m_iTimeOvers);
			}
		}
	}
}
