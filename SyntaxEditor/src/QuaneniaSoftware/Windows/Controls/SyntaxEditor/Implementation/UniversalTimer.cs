using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// A set of one-shot dispatcher timers told apart by an id; each tick calls back with the timer and the id.
	/// </summary>
	internal class UniversalTimer {

		private Dictionary<int, DispatcherTimer> timers = new Dictionary<int, DispatcherTimer>();
		private Action<UniversalTimer, int> tick;

		/// <summary>Initializes the timer with the callback run when one of its timers ticks.</summary>
		public UniversalTimer(Action<UniversalTimer, int> tick) {
			if (tick == null)
				throw new ArgumentNullException("tick");
			this.tick = tick;
		}

		/// <summary>Returns whether the timer of an id runs.</summary>
		public bool IsRunning(int id) {
			DispatcherTimer timer;
			return timers.TryGetValue(id, out timer) && timer.IsEnabled;
		}

		/// <summary>Starts (or restarts) the timer of an id so that it ticks once after an interval in milliseconds.</summary>
		public void Start(int id, int interval) {
			DispatcherTimer timer;
			if (!timers.TryGetValue(id, out timer)) {
				timer = new DispatcherTimer(DispatcherPriority.Normal);
				timer.Tag = id;
				timer.Tick += this.OnTimerTick;
				timers[id] = timer;
			}
			timer.Stop();
			timer.Interval = TimeSpan.FromMilliseconds(Math.Max(1, interval));
			timer.Start();
		}

		/// <summary>Stops the timer of an id.</summary>
		public void Stop(int id) {
			DispatcherTimer timer;
			if (timers.TryGetValue(id, out timer))
				timer.Stop();
		}

		private void OnTimerTick(object sender, EventArgs e) {
			DispatcherTimer timer = (DispatcherTimer)sender;
			timer.Stop();
			tick(this, (int)timer.Tag);
		}
	}
}
