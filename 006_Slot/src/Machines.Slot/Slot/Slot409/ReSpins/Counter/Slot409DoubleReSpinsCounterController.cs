/*
 * Drives the double re-spins counter widgets through the aggregation controller. Show, Hide and
 * Win act on the tags given at construction. SetValue and Reset act on the tags present in the
 * current counter model, so the two tag sets can differ. Each tag that is used must have a counter
 * registered in the aggregation controller.
 */
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.DoubleRs;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Counter
{
    public class Slot409DoubleReSpinsCounterController
	{
		private readonly Slot409DoubleRsCounterProvider _counterProvider;
		private readonly Slot409ReSpinsCounterAggregationController _spinsCounterAggregationController;
		private readonly string[] _tags;

		public Slot409DoubleReSpinsCounterController(Slot409DoubleRsCounterProvider counterProvider, Slot409ReSpinsCounterAggregationController spinsCounterAggregationController, params string[] tags)
		{
			_counterProvider = counterProvider;
			_spinsCounterAggregationController = spinsCounterAggregationController;
			_tags = tags;
		}

		public void Show()
		{
			foreach (var tag in _tags)
			{
				_spinsCounterAggregationController.Show(tag);
			}
		}
		public void Hide()
		{
			foreach (var tag in _tags)
			{
				_spinsCounterAggregationController.Hide(tag);
			}
		}
		public void Win()
		{
			foreach (var tag in _tags)
			{
				_spinsCounterAggregationController.Win(tag);
			}
		}
		/// <summary>
		/// Writes each counter's ReSpinCount from the model to the widget with the same tag.
		/// </summary>
		public void SetValue()
		{
			foreach (var counter in _counterProvider.GetCounters())
			{
				_spinsCounterAggregationController.SetText(counter.Key, counter.Value.ReSpinCount);
			}
		}
		/// <summary>
		/// Writes 0 to every counter tag found in the model, not to the constructor tags.
		/// </summary>
		public void Reset()
		{
			foreach (var counter in _counterProvider.GetCounters())
			{
				_spinsCounterAggregationController.SetText(counter.Key, 0);
			}
		}
	}
}
