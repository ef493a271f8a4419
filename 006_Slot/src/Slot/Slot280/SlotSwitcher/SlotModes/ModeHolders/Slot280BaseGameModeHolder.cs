/*
 * Base-game mode holder: server ids 0 to 4 map to the mixed mode and base modes 1 to 4, and the
 * mixed mode is the default.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders
{

    internal class Slot280BaseGameModeHolder : Slot280AbstractSlotModeHolder
    {
        protected override Slot280GameMode DefaultMode => Slot280GameMode.BaseGameMixedMode;


        protected override IReadOnlyDictionary<int, Slot280GameMode> GetServerModeMapping()
        {
            return new Dictionary<int, Slot280GameMode>()
            {
                [0] = Slot280GameMode.BaseGameMixedMode,
                [1] = Slot280GameMode.BaseGameMode1,
                [2] = Slot280GameMode.BaseGameMode2,
                [3] = Slot280GameMode.BaseGameMode3,
                [4] = Slot280GameMode.BaseGameMode4
            };
        }

        public override Slot280GameMode GetModeFromServerResponse(SpinResponse response)
        {
            // The default mode's key (0) is passed to GetActiveGameZone. A zone with no entry,
            // such as 7, falls back to BaseGameMixedMode, while zone 2 gives BaseGameMode2.
            var claimMultiplier = _serverModeMapping.First(x => x.Value == DefaultMode).Key;
            var zone = response.GetActiveGameZone(claimMultiplier);
            if (!_serverModeMapping.Any(x => x.Key == zone))
            {
                return DefaultMode;
            }

            return _serverModeMapping.First(x => x.Key == zone).Value;
        }

    }

}
