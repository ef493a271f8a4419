/*
 * Decides whether an event is sent: the event must have an entry in the configuration, and its
 * percent is then applied using a per-name counter that lasts as long as the filter.
 */
using System.Collections.Generic;

namespace Slots.Common.Analytics.EventStreaming
{
	internal class EventFilter
	{
		private readonly EventStreamConfiguration _configuration;

		private readonly Dictionary<string, double> _percentDistribution = new Dictionary<string, double>();

		public EventFilter(EventStreamConfiguration configuration)
		{
			_configuration = configuration;
		}

		public bool Apply(EventInfo eventInfo)
		{
			if (_configuration.ContainsEvent(eventInfo))
			{
				var percent = _configuration.GetEventConfiguration(eventInfo).Percent;
				if (ApplyPercent(eventInfo.EventName, percent))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Samples by counting, not randomly. The first event of a name always passes, and each
		/// later one adds 0.01 to that name's counter and passes when the counter reaches
		/// 1/percent, which is then subtracted. With percent 25 the threshold is 0.04, so about one
		/// event in four passes after the first.
		/// </summary>
		private bool ApplyPercent(string name, int percent)
		{
			if (percent >= 100) return true;
			if (percent <= 0) return false;

			if (!_percentDistribution.ContainsKey(name))
			{
				_percentDistribution.Add(name, 0);
				return true;
			}

			var percentValue = 1.0 / percent;
			_percentDistribution[name] += 0.01;

			if (_percentDistribution[name] >= percentValue)
			{
				_percentDistribution[name] -= percentValue;
				return true;
			}

			return false;
		}
	}
}
