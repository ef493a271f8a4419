/*
 * Rewrites a spin response in place so it reads as a regular spin. The bonus flag is cleared, and
 * each zero cell of the view reels is filled with a random icon id from the configured regular
 * set.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using Monosyne.Ext.Collections;
using Monosyne.Utils;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot278.FakeReels
{
    public class Slot278RegularResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly ISlot278Config _config;

        public Slot278RegularResponseModifier(ISlot278Config config)
        {
            _config = config;
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            current.IsBonus = false;
            current.ViewReels.For((reels, reel, line) =>
            {
                // Non-zero cells keep their icon. Each zero cell draws on its own, so neighbouring
                // cells can get the same id.
                if (reels[reel][line] == 0)
                {
                    reels[reel][line] = _config.RegularIconIds.RandomElement();
                }
            });
        }
    }
}
