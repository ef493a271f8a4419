/*
 * Collects counters keyed by their Tag and forwards each call to the counter with the given tag.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Counter
{
	public class Slot409ReSpinsCounterAggregationController
	{
		private readonly IDictionary<string, Slot409ReSpinsCounter> _reSpinsCounters;

		public Slot409ReSpinsCounterAggregationController(params Slot409ReSpinsCounter[] reSpinsCounters)
		{
			// ToDictionary throws on a duplicate Tag, so each counter passed in needs a distinct
			// tag. A call with an unregistered tag throws KeyNotFoundException.
			_reSpinsCounters = reSpinsCounters.ToDictionary(i => i.Tag, i => i);
		}

		public void Win(string tag)
		{
			_reSpinsCounters[tag].Win();
		}

		public void Hide(string tag)
		{
			_reSpinsCounters[tag].Hide();
		}

		public void Show(string tag)
		{
			_reSpinsCounters[tag].Show();
		}

		public void SetText(string tag, long value)
		{
			_reSpinsCounters[tag].SetText(value);
		}
	}
}
