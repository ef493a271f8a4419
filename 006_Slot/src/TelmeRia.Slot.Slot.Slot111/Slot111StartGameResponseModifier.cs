/*
 * Adjusts a start-game response in place. It applies the spin response modifier, rewrites high
 * icon ids on the view, spun and initial reels, and copies the free spins amount into the win
 * amount.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;

namespace TelmeRia.Slot.Slot.Slot111
{
    public class Slot111StartGameResponseModifier : IStartGameResponseModifier
    {
        private readonly ISpinResponseModifier _spinResponseModifier;
        private readonly Random _random = new Random();

        public Slot111StartGameResponseModifier(ISpinResponseModifier spinResponseModifier)
        {
            _spinResponseModifier = spinResponseModifier;
        }

        public void Modify(StartGameResponse response)
        {
            _spinResponseModifier.Modify(response.SpinResponse);
            TransformIcons(response.SpinResponse.ViewReels);
            TransformIcons(response.SpinedReels);
            TransformIcons(response.InitialReels);
            // The cast to long drops any fractional part, so 12.9 becomes 12.
            response.SpinResponse.WinAmount = (long)response.SpinResponse.FreeSpinsAmount;
        }

        private void TransformIcons(List<List<int>> reels)
        {
            foreach (var reel in reels)
            {
                for (int i = 0; i < reel.Count; i++)
                {
                    // Any id above 11 is replaced in place with a random id from 3 to 10, since
                    // Random.Next excludes its upper bound; ids up to 11 are kept.
                    if (reel[i] > 11) 
                        reel[i] = _random.Next(3, 11);
                }
            }
        }
    }
}
