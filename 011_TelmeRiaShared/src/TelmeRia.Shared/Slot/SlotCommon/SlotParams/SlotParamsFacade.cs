using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.SlotCommon.SlotParams
{
    /// <summary>
    /// The ids of the machine's special icons (wild, bonus, scatter), read from its graphics slot params.
    /// </summary>
    public class SlotParamsFacade
    {
        private readonly IGraphicsSlotParams _slotParams;

        public SlotParamsFacade(IGraphicsSlotParams slotParams)
        {
            _slotParams = slotParams;
        }

        public IEnumerable<int> WildIconIds => _slotParams.WildIcons.Select(icon => icon.IconIndex);

        public IEnumerable<int> BonusIconIds => _slotParams.BonusIcons.Select(icon => icon.IconIndex);

        public IEnumerable<int> ScatterIconIds => _slotParams.ScatterIcons.Select(icon => icon.IconIndex);
    }
}
