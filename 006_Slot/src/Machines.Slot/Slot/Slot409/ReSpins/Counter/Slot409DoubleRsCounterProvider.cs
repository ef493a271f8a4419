/*
 * Reads re-spin counters by tag. The latest spin model is used first, then the start-game model,
 * and then an empty dictionary. Current and previous lookups share the same fallback, so before
 * any spin both return start-game values.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Model.Counter;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Counter
{
	public class Slot409DoubleRsCounterProvider
    {
        private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;
        private readonly IResponseProvider<Slot409MaasStartGameModel> _startModel;

        public Slot409DoubleRsCounterProvider(IResponseProvider<Slot409MaasSpinModel> spinModel, IResponseProvider<Slot409MaasStartGameModel> startModel)
        {
            _spinModel = spinModel;
            _startModel = startModel;
        }

        public Slot409ReSpinsCounterModel GetCounterByTag(string tag)
        {
	        // An unknown tag gives Slot409ReSpinsCounterModel.Default instead of throwing.
	        if (!GetCounters().TryGetValue(tag, out var res))
	        {
		        return Slot409ReSpinsCounterModel.Default;
	        }
	        return res;
        }
        public IDictionary<string, Slot409ReSpinsCounterModel> GetCounters()
		{
			// Counters from the spin model take priority when that model and its counters exist.
			// Otherwise the start-game counters are used, which requires _startModel.Current to be
			// set at that point.
			return _spinModel.Current?.ReSpinsCountersModel?.ReSpinsCounterByTag ?? _startModel.Current.ReSpinsCountersModel?.ReSpinsCounterByTag ?? new Dictionary<string, Slot409ReSpinsCounterModel>();
		}

		public Slot409ReSpinsCounterModel GetPrevCounterByTag(string tag)
		{
			if (!GetPrevCounters().TryGetValue(tag, out var res))
			{
				return Slot409ReSpinsCounterModel.Default;
			}
			return res;
		}
		/// <summary>
		/// Uses the spin model's Previous. With no previous spin, it falls back to the start-game
		/// counters, so the first spin is compared against the start-game values.
		/// </summary>
		public IDictionary<string, Slot409ReSpinsCounterModel> GetPrevCounters()
		{
			return _spinModel.Previous?.ReSpinsCountersModel?.ReSpinsCounterByTag ?? _startModel.Current.ReSpinsCountersModel?.ReSpinsCounterByTag ?? new Dictionary<string, Slot409ReSpinsCounterModel>();
		}

	}
}
