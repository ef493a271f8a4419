/*
 * Converts the start-game response through the Slot119 provider, then replaces every initial reel
 * icon outside a scatter id range with a random id from that range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot119;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167StartGameResponseProvider : Slot119StartGameResponseProvider
    {
        public override Core.ReelNetAPI.StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
        {
            var convertedResponse = base.ConvertObject(gameResponse);
            // Enumerable.Range takes the first scatter id as its start and the last id as its
            // count. For example, first 2 and last 4 give 2, 3, 4, 5.
            FilterReels(convertedResponse.InitialReels, Enumerable.ToList(Enumerable.Range(Enumerable.First(Slot167Constants.ScatterIconIds), Enumerable.Last(Slot167Constants.ScatterIconIds))));
            return convertedResponse;
        }

        /// <summary>
        /// Rewrites reels in place with a new Random each call. Icons already in iconSet are kept,
        /// and an empty reel list changes nothing.
        /// </summary>
        protected void FilterReels(List<List<int>> reels, List<int> iconSet)
        {
            var random = new Random();
            foreach (var reel in reels)
            {
                for (int i = 0; i < reel.Count; i++)
                {
                    int icon = reel[i];
                    if (!iconSet.Contains(icon))
                    {
                        reel[i] = iconSet[random.Next(0, iconSet.Count)];
                    }
                }
            }
        }
    }
}
