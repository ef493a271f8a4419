using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.RandomFeature;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot205.Bugs
{
    /// <summary>
    /// The data of slot 205's wheel feature, the bugs of the reels' wheels: a spin's answer names each reel's wheel
    /// (BETS_REEL_WHEEL_FEATURE: a reel's wheels, one a bet) with the prizes of its bugs, the won ones marked. A won bug
    /// lands on its reel's wild (frog) stack: its line is the stack's height less one, so line 3 (a full stack) is the
    /// line of the jackpot. It is the slot's detector of the wheel features, which the wheel feature component shows and the
    /// jackpot component pays. (Guesses: a reel's wheel is the one of the spin's bet, else its first; the line, as said.)
    /// </summary>
    internal class Slot205WheelFeatureDataComponent : SlotComponent, IRandomFeatureDetector<IMultiWheelFeatureItem>
    {
        public IList<RandomFeatureTriggerInfo<IMultiWheelFeatureItem>> DetectFeatures(SpinResponse response)
        {
            var result = new List<RandomFeatureTriggerInfo<IMultiWheelFeatureItem>>();
            if (response?.ViewReels == null)
            {
                return result;
            }

            var reelWheels = response.GetMultiWheelFeature();
            for (var reel = 0; reel < reelWheels.Count && reel < response.ViewReels.Count; reel++)
            {
                var wheel = GetBetWheel(reelWheels[reel], response);
                if (wheel?.WheelFeatureMessages == null)
                {
                    continue;
                }

                var line = GetLine(response.ViewReels[reel]);
                foreach (var prize in wheel.WheelFeatureMessages.Where(p => p.Won))
                {
                    var item = CreateItem(prize);
                    if (item != null)
                    {
                        result.Add(new RandomFeatureTriggerInfo<IMultiWheelFeatureItem>(item, reel, line));
                    }
                }
            }

            return result;
        }

        private static WheelPrizes GetBetWheel(IList<WheelPrizes> wheels, SpinResponse response)
        {
            if (wheels == null || wheels.Count == 0)
            {
                return null;
            }

            return wheels.FirstOrDefault(w => response.Bet != null && w.BetId == response.Bet.Id) ?? wheels[0];
        }

        private static int GetLine(IList<int> reelIcons)
        {
            var wilds = reelIcons.Count(Slot205Constants.WildIconIds.Contains);
            return System.Math.Min(System.Math.Max(wilds - 1, 0), Slot205Constants.FullStackLineId);
        }

        private static IMultiWheelFeatureItem CreateItem(WheelPrize prize)
        {
            switch (prize.Type)
            {
                case PrizeType.JACKPOT:
                    return new Slot205MultiWheelFeatureItem(RandomFeatureType.JACKPOT, (int)prize.Value);
                case PrizeType.MULTIPLIER:
                    return new Slot205MultiWheelFeatureItem(RandomFeatureType.MULTIPLIER, (int)prize.Value);
                default:
                    return null;
            }
        }
    }
}
