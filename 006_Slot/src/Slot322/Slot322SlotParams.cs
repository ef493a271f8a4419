/*
 * Configures the slot's layout and icon rules: five reels, a LineCount of 4, separated resource
 * naming, footer type 6 and the global provider factory. It also sets three wild icon descriptors,
 * each with 1 as its second argument. The icon enumerator it creates receives the reel and line
 * counts plus the smart fake reels config passed in.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot322.Config;
using SlotsHelper.SlotParams9x3;
using Slots.Common.API.Model.Machine;
using GameType = SlotsHelper.GameType;
using SlotType = SlotsHelper.SlotType;

namespace TelmeRia.Slot.Slot.Slot322
{
    public class Slot322SlotParams : SeparatedResourceSlotParams
    {
        private readonly ISlot322SmartFakeReelsConfig _smartFakeReelsConfig;

        public Slot322SlotParams(ISlot322SmartFakeReelsConfig smartFakeReelsConfig)
        {
            _smartFakeReelsConfig = smartFakeReelsConfig;

            ReelCount = 5;
            LineCount = 4;
            ResourceConvention = new SeparatedResourceNameConvention();
            FooterType = SlotCommon.FooterType.Footer6;
            UseGlobalProviderFactory = true;
            WildIcons = new List<ReelsEngine.IconDescr> { new ReelsEngine.IconDescr(IconID.WILD, 1), new ReelsEngine.IconDescr(IconID.WildGiftWrapped, 1), new ReelsEngine.IconDescr(IconID.WildDragonBon, 1) };
        }

        /// <summary>
        /// Uses ReelCount and LineCount as set in the constructor, so changing them there also
        /// changes the enumerator's size.
        /// </summary>
        public override ReelsEngine.IIconEnumerator CreateIconEnumerator()
        {
            return new Slot322IconEnumerator(ReelCount, LineCount, _smartFakeReelsConfig);
        }
    }
}
