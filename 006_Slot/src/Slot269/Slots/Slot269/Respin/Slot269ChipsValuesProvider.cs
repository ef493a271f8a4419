/*
 * Supplies chip values for the respin feature. Real values come from the current response's
 * dynamic icons, scaled by the bet manager's FeatureValue. Positions with no dynamic icon get
 * random filler values. Green and blue minimum and maximum bounds from the chips config are scaled
 * by the same FeatureValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot269.Chips;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    internal class Slot269ChipsValuesProvider : IChipsValuesProvider
    {
        /// <summary>
        /// Upper bound for the random filler multiplier; Random.Next excludes its upper argument,
        /// hence the +1 below.
        /// </summary>
        private const int MaxFakeMultiplier = 3;
        private readonly Slot269BetManager _betManager;
        private readonly ISlot269ChipsConfig _chipsConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Random _random = new Random();

        public Slot269ChipsValuesProvider(
            IResponseProvider<SpinResponse> responseProvider,
            Slot269BetManager betManager,
            ISlot269ChipsConfig chipsConfig)
        {
            _betManager = betManager;
            _chipsConfig = chipsConfig;
            _responseProvider = responseProvider;
        }

        public IDictionary<int, long> GetChipValues()
        {
            var values = new Dictionary<int, long>();

            foreach (var dynamicIcon in _responseProvider.Current.GetDynamicIcons())
            {
                // If several dynamic icons share a position, the first one wins.
                if (values.ContainsKey(dynamicIcon.position) == false)
                {
                    values.Add(dynamicIcon.position, dynamicIcon.value * _betManager.FeatureValue);
                }
            }

            // Only positions 0 up to the green-chip id count minus one get fillers. Dynamic-icon
            // positions outside that range are still kept.
            for (var i = 0; i < _chipsConfig.GreenChipsIds.Count; i++)
            {
                if (values.ContainsKey(i) == false)
                {
                    // Example: a roll of 2, MinBlueChipValue 5 and FeatureValue 10 give a value of
                    // 100. The multiplier is 1 to 3.
                    values.Add(i, _random.Next(1, MaxFakeMultiplier + 1) * _chipsConfig.MinBlueChipValue * _betManager.FeatureValue);
                }
            }

            return values;
        }

        private long GetChipValue(int position)
        {
            // Returns 0 when no dynamic icon sits at the position, so GetTotalValue then also
            // returns 0.
            return _responseProvider.Current.GetDynamicIcons().FirstOrDefault(x => x.position == position)?.value ?? 0;
        }

        public long GetTotalValue(int position)
        {
            return GetChipValue(position) * _betManager.FeatureValue;
        }

        public long GetGreenMinValue()
        {
            return _chipsConfig.MinGreenChipValue * _betManager.FeatureValue;
        }

        public long GetGreenMaxValue()
        {
            return _chipsConfig.MaxGreenChipValue * _betManager.FeatureValue;
        }

        public long GetBlueMinValue()
        {
            return _chipsConfig.MinBlueChipValue * _betManager.FeatureValue;
        }

        public long GetBlueMaxValue()
        {
            return _chipsConfig.MaxBlueChipValue * _betManager.FeatureValue;
        }
    }
}
