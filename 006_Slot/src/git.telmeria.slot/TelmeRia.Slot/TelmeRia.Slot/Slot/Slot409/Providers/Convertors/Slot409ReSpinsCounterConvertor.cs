/*
 * Copies the server's re-spin counters onto a Slot409 model. With one counter, its current and
 * total amounts go straight to ReSpinCount and ReSpinTotalAmount. With several, each counter is
 * stored under the tag that Slot409ReSpinsConfig maps from its id, and the top-level values become
 * the larger of the GRID_0 and GRID_1 counters. Every counter id must have a mapping, and both
 * tags must be present.
 */
namespace TelmeRia.Slot.Slot.Slot409.Providers.Convertors
{
    using TelmeRia.Shared.Maas.Api.Dto;
    using TelmeRia.Slot.Slot.Slot409.Configs;
    using TelmeRia.Slot.Slot.Slot409.Model;
    using TelmeRia.Slot.Slot.Slot409.Model.Counter;
    using Monosyne.Ext;
    using System;
    using System.Linq;

    public class Slot409ReSpinsCounterConvertor
    {
        private readonly Slot409ReSpinsConfig _reSpinsConfig;

        public Slot409ReSpinsCounterConvertor(Slot409ReSpinsConfig reSpinsConfig)
        {
            _reSpinsConfig = reSpinsConfig;
        }

        public void Convert(DefaultReSpinsCounters reSpins, ISlot409MaasReSpinsCounterModel target)
        {
            // A null or empty input leaves the target unchanged.
            if (reSpins == null || reSpins.Counters.IsNullOrEmpty())
            {
                return;
            }

            if (reSpins.Counters.Count == 1)
            {
                var respinsCounter = reSpins.Counters.ElementAt(0);

                target.ReSpinCount = respinsCounter.CurrentAmount;
                // This path does not touch ReSpinsCountersModel, so any earlier value stays as it
                // was.
                target.ReSpinTotalAmount = respinsCounter.TotalAmount;

                return;
            }

            // A new model is created on each multi-counter call, so tags from an earlier
            // conversion do not carry over.
            target.ReSpinsCountersModel = new Slot409ReSpinsCountersModel();

            foreach (var counter in reSpins.Counters)
            {
                var reSpinsCounter = new Slot409ReSpinsCounterModel()
                {
                    ReSpinCount = counter.CurrentAmount,
                    ReSpinTotalAmount = counter.TotalAmount,
                };

                var reSpinTag = _reSpinsConfig.DoubleReSpinsCounterById[counter.Id];

                // If two ids map to the same tag, the later counter overwrites the earlier one.
                target.ReSpinsCountersModel.ReSpinsCounterByTag[reSpinTag] = reSpinsCounter;
            }

            // Count and total are maxed separately and may come from different grids: GRID_0 at 2
            // of 3 and GRID_1 at 1 of 5 give ReSpinCount 2 and ReSpinTotalAmount 5.
            target.ReSpinCount = Math.Max(target.ReSpinsCountersModel.ReSpinsCounterByTag["GRID_0"].ReSpinCount, target.ReSpinsCountersModel.ReSpinsCounterByTag["GRID_1"].ReSpinCount);
            target.ReSpinTotalAmount = Math.Max(target.ReSpinsCountersModel.ReSpinsCounterByTag["GRID_0"].ReSpinTotalAmount, target.ReSpinsCountersModel.ReSpinsCounterByTag["GRID_1"].ReSpinTotalAmount);
        }
    }
}
