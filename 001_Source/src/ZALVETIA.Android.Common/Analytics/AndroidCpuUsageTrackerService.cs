/*
 * Reports this process's CPU usage as a whole-number percentage by sampling /proc/self/stat once
 * per second on a repeating timer. Start and Stop are reference-counted. Only a Start that raises
 * the count to one reads the clock tick rate and starts the timer. Only a Stop that brings the
 * count to zero clears the samples and stops the timer. Each tick converts user, kernel and start
 * times from ticks to milliseconds and compares them with the previous tick. CpuUsage stays -1
 * until two samples exist, and after any failure.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BrivaRix.Android;
using ZALVETIA.Common.Analytics.Cpu;
using Monosyne;
using XLog;
using Process = Java.Lang.Process;
using Runtime = Java.Lang.Runtime;
using LogManager = XLog.LogManager;

namespace ZALVETIA.Android.Common.Analytics
{
	public class AndroidCpuUsageTrackerService : ICpuUsagePlatformTracker
	{
		private const int UpdateIntervalMs = 1000;

		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AndroidCpuUsageTrackerService));

		private readonly GameTimer _timer;
		private double _lastUserTimeMs;
		private double _lastKernelTimeMs;
		private double _lastAppUpTimeMs;
		private long _clkTck;
		private int _serviceUsageAmount;

		/// <summary>
		/// -1 means no valid reading yet; it is reset to -1 on the last Stop and whenever sampling
		/// fails.
		/// </summary>
		private int _lastCpuUsage = -1;

		public AndroidCpuUsageTrackerService()
		{
			_timer = new GameTimer(UpdateIntervalMs, GameTimer.TimerMode.Repeat);
			_timer.Elapsed += UpdateData;
			_timer.Stop();
		}

		public void Start()
		{
			_serviceUsageAmount++;

			if (_serviceUsageAmount == 1)
			{
				try
				{
					// The tick rate is kept across Stop/Start cycles, so getconf is spawned only
					// until one read succeeds. Every conversion in UpdateData divides by it.
					if (_clkTck == 0)
					{
						Process proc = Runtime.GetRuntime()
							.Exec("getconf CLK_TCK");

						Java.IO.BufferedReader reader = new Java.IO.BufferedReader(new Java.IO.InputStreamReader(proc.InputStream));
						try
						{
							_clkTck = long.Parse(reader.ReadLine());
						}
						finally
						{
							reader.Close();
							proc.Destroy();
						}
					}

					_timer.Start();
				}
				catch (Exception e)
				{
					// If getconf or the parse fails, the timer stays stopped and only the error is
					// logged. The usage count has already been incremented.
					_timer.Stop();
					Log.Error("Error during service start", e);
				}
			}
		}

		[SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator")]
		public void Stop()
		{
			_serviceUsageAmount--;

			if (_serviceUsageAmount == 0)
			{
				_lastUserTimeMs = 0;
				_lastKernelTimeMs = 0;
				_lastAppUpTimeMs = 0;
				_lastCpuUsage = -1;

				_timer.Stop();
			}
		}

		public int CpuUsage => _lastCpuUsage;

		[SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator")]
		[SuppressMessage("Style", "IDE0067:Dispose objects before losing scope", Justification = "<Pending>")]
		private void UpdateData()
		{
			try
			{
				long nowMs = global::Android.OS.SystemClock.ElapsedRealtime(); 
				Java.IO.RandomAccessFile stat = new Java.IO.RandomAccessFile("/proc/self/stat", "r");
				string[] pidStats;
				try
				{
					pidStats = stat.ReadLine().Split(' ');
				}
				finally
				{
					stat.Close();
				}

				// Zero-based fields 13, 14 and 21 are utime, stime and starttime in clock ticks.
				// With a tick rate of 100, 250 ticks become 2500 ms.
				double userTimeMs = long.Parse(pidStats[13]) * 1000.0 / _clkTck;
				double kernelTimeMs = long.Parse(pidStats[14]) * 1000.0 / _clkTck;
				double appUpTimeMs = long.Parse(pidStats[21]) * 1000.0 / _clkTck; //process start time
				// starttime and ElapsedRealtime are both measured from boot, so the difference is
				// the process's age in milliseconds.
				double procNowMs = nowMs - appUpTimeMs;

				double diffUserTimeMs = userTimeMs - _lastUserTimeMs;
				double diffKernelTimeMs = kernelTimeMs - _lastKernelTimeMs;
				double diffProcNowMs = procNowMs - _lastAppUpTimeMs;

				// The previous age is zero only before the first sample, so the first tick just
				// stores a baseline. Example: 300 ms of CPU across a 1000 ms gap gives 30. Busy
				// threads on several cores can push the result above 100.
				if (_lastAppUpTimeMs != 0)
				{
					_lastCpuUsage = (int)Math.Round(100 * ((diffUserTimeMs + diffKernelTimeMs) / diffProcNowMs));
				}

				_lastUserTimeMs = userTimeMs;
				_lastKernelTimeMs = kernelTimeMs;
				// Despite its name, this field stores the process age procNowMs, which the next
				// tick subtracts.
				_lastAppUpTimeMs = procNowMs;
			}
			catch (Exception error)
			{
				Log.Error("Error during updating data", error);
				// After a failure, sampling stays halted until a Stop brings the count to zero and
				// a later Start restarts the timer.
				_lastCpuUsage = -1;
				_timer.Stop();
			}
		}
	}
}
