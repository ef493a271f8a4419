/*
 * Free-spins mode holder: server ids 0 to 3 select free-spin modes 1 to 4, and -1 maps to the
 * default FreeSpinsMode1.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders
{

    internal class Slot280FreeSpinsModeHolder : Slot280AbstractSlotModeHolder
    {
        protected override Slot280GameMode DefaultMode => Slot280GameMode.FreeSpinsMode1;


        protected override IReadOnlyDictionary<int, Slot280GameMode> GetServerModeMapping()
        {
            return new Dictionary<int, Slot280GameMode>()
            {
                [-1] = DefaultMode,
                [0] = Slot280GameMode.FreeSpinsMode1,//free spin1
                [1] = Slot280GameMode.FreeSpinsMode2,//free spin2
                [2] = Slot280GameMode.FreeSpinsMode3,//free spin3
                [3] = Slot280GameMode.FreeSpinsMode4 //free spin4
            };
        }

        public override Slot280GameMode GetModeFromServerResponse(SpinResponse response)
        {
            // The id is taken directly from freeSpinModeId. An id with no entry, such as 5, gives
            // FreeSpinsMode1, and -1 gives the same mode through its explicit entry.
            var mode = response.freeSpinModeId;
            if (!_serverModeMapping.Any(x => x.Key == mode))
            {
                return DefaultMode;
            }

            return _serverModeMapping.First(x => x.Key == mode).Value;
        }

    }

}
