/*
 * Post-processes the start-game response so the initial reels contain no denomination symbols. Any
 * regular or golden denomination id is replaced in place with a random ordinary icon from the
 * config, and all other ids are kept.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot125
{
    internal class Slot125StartGameResponseProvider : StartGameResponseProvider
    {
        private readonly Slot125Config _slotConfig;
        /// <summary>
        /// A single generator is reused for every conversion by this provider.
        /// </summary>
        private readonly Random _random = new Random();

        public Slot125StartGameResponseProvider(Slot125Config slotConfig)
        {
            _slotConfig = slotConfig;
        }

        public override StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
        {
            var converted = base.ConvertObject(gameResponse);
            // The base result's reel lists are changed in place and then returned.
            var initialReels = converted.InitialReels;
            for (int i = 0; i < initialReels.Count; i++)
            {
                for (int j = 0; j < initialReels[i].Count; j++)
                {
                    var iconId = initialReels[i][j];
                    if (_slotConfig.RegularSpinRegularIcons.Contains(iconId) ||
                        _slotConfig.RegularSpinGoldenIcons.Contains(iconId))
                    {
                        // The exclusive upper bound yields indices 0 to 7 for 8 regular icons.
                        int regularIconIndex = _random.Next(0, _slotConfig.RegularIcons.Length);
                        initialReels[i][j] = _slotConfig.RegularIcons[regularIconIndex];
                    }
                }
            }

            return converted;
        }
    }
}
