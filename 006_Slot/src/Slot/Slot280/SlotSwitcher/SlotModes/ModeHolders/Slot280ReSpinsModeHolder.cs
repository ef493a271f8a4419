/*
 * Turns the re-spin mode id of a spin response into a Slot280 re-spin game mode. Ids 0 to 3 map to
 * ReSpinsMode1 to ReSpinsMode4, and -1 maps to the default mode. Any id outside the table also
 * falls back to the default mode.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders
{

    internal class Slot280ReSpinsModeHolder : Slot280AbstractSlotModeHolder
    {
        protected override Slot280GameMode DefaultMode => Slot280GameMode.ReSpinsMode1;


        /// <summary>
        /// ReSpinsMode1 is reached two ways: through key -1 via DefaultMode, and through key 0.
        /// </summary>
        protected override IReadOnlyDictionary<int, Slot280GameMode> GetServerModeMapping()
        {
            return new Dictionary<int, Slot280GameMode>()
            {
                [-1] = DefaultMode,
                [0] = Slot280GameMode.ReSpinsMode1,//re-spins1
                [1] = Slot280GameMode.ReSpinsMode2,//re-spins2
                [2] = Slot280GameMode.ReSpinsMode3,//re-spins3
                [3] = Slot280GameMode.ReSpinsMode4 //re-spins4
            };
        }

        /// <summary>
        /// Looks the id up in the base holder's _serverModeMapping. An id of 2 gives ReSpinsMode3,
        /// and an id of 7 is not a key, so it returns DefaultMode (ReSpinsMode1) instead of
        /// failing.
        /// </summary>
        public override Slot280GameMode GetModeFromServerResponse(SpinResponse response)
        {
            var mode = response.ReSpinModeId;
            if (!_serverModeMapping.Any(x => x.Key == mode))
            {
                return DefaultMode;
            }

            return _serverModeMapping.First(x => x.Key == mode).Value;
        }

    }

}
