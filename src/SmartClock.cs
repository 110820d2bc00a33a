/*
 * Shows a running clock label that counts whole seconds from a one-second WinForms timer and can
 * signal when a set duration has passed. Start, Stop, Reset and Restart drive the timer; each tick
 * raises the tick event, advances the hour, minute and second counters and redraws "HH:MM:SS".
 * Whether time is over is judged separately from the wall clock: the current time minus the time
 * Start was last called, against OverTime. When that point is reached the time-over event fires
 * once and, if enabled, the label switches to the time-over font and colors once, until Reset
 * clears both flags.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace CyriNor
{
	public delegate void TimeOverHandler(object sender, TimeOverEventArgs e);
	public delegate void ClockTickHandler(object sender, ClockTickEventArgs e);
	
	/// <summary>
	/// Carry no data; handlers learn the state from the sending SmartClock.
	/// </summary>
	public class TimeOverEventArgs : EventArgs {}
	public class ClockTickEventArgs : EventArgs {}

	[ToolboxBitmap(typeof(SmartClock))]
	public class SmartClock : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Backing delegates for the M_TimeOverHandler and M_ClockTickHandler events; null while
		/// nobody subscribes.
		/// </summary>
		private TimeOverHandler TimeOverHandlerEvent;
		private ClockTickHandler ClockTickHandlerEvent;

		private System.Windows.Forms.Label lblClock;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		private System.Drawing.Font m_TimeOverFont;
		private System.Drawing.Color m_TimeOverForeColor;
		private System.Drawing.Color m_TimeOverBackColor;
		private System.Drawing.Font m_DefaultFont;
		private System.Drawing.Color m_DefaultForeColor;
		private System.Drawing.Color m_DefaultBackColor;
		
		private bool m_bChangeDisplayOnTimeOver = false;
		private System.TimeSpan m_tsOverTime = System.TimeSpan.Zero;
		/// <summary>
		/// Displayed counters; they change only in timer1_Tick and Reset, not in Start or Stop, so
		/// a Stop then Start keeps the shown time while ElapsedTime begins again from zero.
		/// </summary>
		private int m_iSeconds = 0;
		private int m_iMinutes = 0;
		private int m_iHours = 0;
		private bool m_bStarted = false;
		private System.DateTime m_dtStartTime;
		/// <summary>
		/// One-shot flags so the time-over event and the style change happen at most once between
		/// Resets.
		/// </summary>
		private bool m_bDisplayChanged = false;
		private bool m_bTimeOverFired = false;

		public SmartClock()
		{
			InitializeComponent();
			// Both calls copy the label's current look, so the time-over style looks the same as
			// the normal one until its properties are set.
			SetTimeOverFontsToDefault();
			SetFontsToDefault();
		}

		/// <summary>
		/// The given look is applied before the two capture calls, so both the default and the
		/// time-over styles start as these values.
		/// </summary>
		public SmartClock(System.Drawing.Font font, System.Drawing.Color fontcolor, System.Drawing.Color backcolor)
		{
			InitializeComponent();
			this.lblClock.Font = font;
			this.lblClock.ForeColor = fontcolor;
			this.lblClock.BackColor = backcolor;
			SetTimeOverFontsToDefault();
			SetFontsToDefault();
		}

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblClock = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblClock
			// 
			this.lblClock.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblClock.Location = new System.Drawing.Point(0, 0);
			this.lblClock.Name = "lblClock";
			this.lblClock.Size = new System.Drawing.Size(50, 24);
			this.lblClock.TabIndex = 0;
			this.lblClock.Text = "00:00:00";
			this.lblClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// SmartClock
			// 
			this.Controls.Add(this.lblClock);
			this.Name = "SmartClock";
			this.Size = new System.Drawing.Size(50, 24);
			this.ResumeLayout(false);

		}
		#endregion
	
		public bool ChangeDisplayOnTimeOver
		{
			get
			{
				return m_bChangeDisplayOnTimeOver;
			}
			set
			{
				m_bChangeDisplayOnTimeOver = value;
			}
		}

		public System.TimeSpan ElapsedTime
		{
			get
			{
				if(m_bStarted)
				{
					return (System.DateTime.Now.Subtract(m_dtStartTime));
				}
				else
				{
					return System.TimeSpan.Zero;
				}

			}
		}

		public System.TimeSpan OverTime
		{
			get
			{
				return m_tsOverTime;
			}
			set
			{
				m_tsOverTime = value;
			}
		}


		/// <summary>
		/// Setting this flag touches neither the timer nor the start time; Start and Stop keep all
		/// three in step.
		/// </summary>
		public bool Started
		{
			get
			{
				return m_bStarted;
			}
			set
			{
				m_bStarted = value;
			}
		}

		/// <summary>
		/// With the default OverTime of zero this is true on the first tick, so the time-over event
		/// fires then; while stopped ElapsedTime is zero, so only a zero OverTime counts as over.
		/// </summary>
		public bool TimeOver
		{
			get
			{
				return ElapsedTime.TotalSeconds >= m_tsOverTime.TotalSeconds;
			}
		}

		public System.Drawing.Color TimeOverBackColor
		{
			get
			{
				return m_TimeOverBackColor;
			}
			set
			{
				m_TimeOverBackColor = value;
			}
		}

		public System.Drawing.Font TimeOverFont
		{
			get
			{
				return m_TimeOverFont;
			}
			set
			{
				m_TimeOverFont = value;
			}
		}

		public System.Drawing.Color TimeOverForeColor
		{
			get
			{
				return m_TimeOverForeColor;
			}
			set
			{
				m_TimeOverForeColor = value;
			}
		}

		private void ChangeDisplayToTimeOver()
		{
			lblClock.Font = m_TimeOverFont;
			lblClock.ForeColor = m_TimeOverForeColor;
			lblClock.BackColor = m_TimeOverBackColor;
		}

		/// <summary>
		/// The one-shot flags are cleared so a later run can fire time-over and restyle again.
		/// </summary>
		public void Reset()
		{
			Stop();
			this.lblClock.Text = "00:00:00";
			m_iHours = 0;
			m_iMinutes = 0;
			m_iSeconds = 0;
			m_bDisplayChanged = false;
			m_bTimeOverFired = false;
			SetLabelFontsToDefault();
		}

		public void Restart()
		{
			Reset();
			Start();
		}

		private void SetLabelFontsToDefault()
		{
			this.lblClock.BackColor = m_DefaultBackColor;
			this.lblClock.Font = m_DefaultFont;
			this.lblClock.ForeColor = m_DefaultForeColor;
		}
		
		private void SetFontsToDefault()
		{
			m_DefaultBackColor = this.lblClock.BackColor;
			m_DefaultFont = this.lblClock.Font;
			m_DefaultForeColor = this.lblClock.ForeColor;		
		}

		private void SetTimeOverFontsToDefault()
		{
			m_TimeOverFont = this.lblClock.Font;
			m_TimeOverForeColor = this.lblClock.ForeColor;
			m_TimeOverBackColor = this.lblClock.BackColor;
		}

		/// <summary>
		/// Records the start time after starting the timer; ElapsedTime and TimeOver measure from
		/// it.
		/// </summary>
		public void Start()
		{
			timer1.Start();
			m_bStarted = true;
			m_dtStartTime = System.DateTime.Now;
		}

		public void Stop()
		{
			m_bStarted = false;
			timer1.Stop();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Subscribers see the tick before the counters advance and the label is redrawn.
			if(ClockTickHandlerEvent != null)
				ClockTickHandlerEvent(this,new ClockTickEventArgs());

			string sHours = "00";
			string sMinutes = "00";
			string sSeconds = "00";

			// Carries upward and wraps after 23:59:59 to 00:00:00; e.g. 00:59:59 becomes 01:00:00
			// as seconds and minutes reset and hours rise to 1.
			if(m_iSeconds >= 59)
			{
				m_iSeconds = 0;
				if(m_iMinutes >= 59)
				{
					m_iMinutes = 0;
					if(m_iHours >= 23)
					{
						m_iHours = 0;
					}
					else
					{
						m_iHours++;
					}				
				}
				else
				{
					m_iMinutes++;
				}
			}
			else
			{
				m_iSeconds++;
			}

			// Pads each part to two digits, so 5 seconds shows as "05".
			if(m_iSeconds < 10)
			{
				sSeconds = "0" + m_iSeconds.ToString();
			}
			else
			{
				sSeconds = m_iSeconds.ToString();
			}

			if(m_iMinutes < 10)
			{
				sMinutes = "0" + m_iMinutes.ToString();
			}
			else
			{
				sMinutes = m_iMinutes.ToString();
			}

			if(m_iHours < 10)
			{
				sHours = "0" + m_iHours.ToString();
			}
			else
			{
				sHours = m_iHours.ToString();
			}


			System.Text.StringBuilder time = new System.Text.StringBuilder();
			time.Append(sHours);
			time.Append(":");
			time.Append(sMinutes);
			time.Append(":");
			time.Append(sSeconds);
			this.lblClock.Text=time.ToString();

			// Time-over is checked after the label update, so the style change lands on the tick
			// that crossed OverTime.
			if(this.TimeOver == true)
			{
				if(m_bTimeOverFired == false)
				{
					m_bTimeOverFired = true;
					if(TimeOverHandlerEvent != null)
						TimeOverHandlerEvent(this,new TimeOverEventArgs());
				}
				
				if(m_bChangeDisplayOnTimeOver == true)
				{
					if(m_bDisplayChanged == false)
					{
						m_bDisplayChanged = true;
						this.ChangeDisplayToTimeOver();
					}
				}
			}
		}

		/// <summary>
		/// Synchronized add and remove lock the instance while the delegate is combined or removed.
		/// </summary>
		public event TimeOverHandler M_TimeOverHandler
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				TimeOverHandlerEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				TimeOverHandlerEvent -= value;
			}
		}
		public event ClockTickHandler M_ClockTickHandler
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				ClockTickHandlerEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				ClockTickHandlerEvent -= value;
			}
		}
	}
}
