/*
 * Abstract IDisposable base for event aggregators that adds a DEV_BUILD-only debug logger under
 * the Application and Event categories.
 */
using System;
using System.Diagnostics;
using XLog;
using Slots.Common.Utils;

namespace Slots.Common
{
	public abstract class EventAggregatorBase : IDisposable
	{
		public abstract void Dispose();

		[Conditional("DEV_BUILD")]
		protected static void LogEvent(string evnt)
		{
			EventAggregatorBase.Log.Debug(LogCategory.Application | LogCategory.Event, string.Format("Event '{0}' fired", evnt));
		}

		protected EventAggregatorBase()
		{
		}

		private static readonly Logger Log = LogManager.Default.GetLogger("EventAggregatorBase", null);
	}
}
