/*
 * Builds one "anim" animation over the positions of every given model at once, as the free-spin
 * controller does. An empty model list results in a request with no positions.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    public class Slot221JackpotIconCashAnimationController : ISlot221CashIconAnimationController
    {
        private readonly IReelEngine _reelEngine;

        public Slot221JackpotIconCashAnimationController(IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
        }

        public AbstractIntervalAction CreateAnimation(IList<Slot221CashIconAnimationModel> iconsData)
        {
            var allIconsIndices = iconsData.SelectMany(i => i.IconsOnReels).ToList();
            return _reelEngine.GetIconsAnimation(allIconsIndices, "anim");
        }
    }
}
