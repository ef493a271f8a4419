/*
 * Pays out a regular fallen-icon prize: the base class moves the icon to the footer, then the
 * icon's PrizeValue times its WinMultiplier is added to the total win, with no jackpot panel or
 * event involved.
 */
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public class Slot245FallenIconPrizeProcessor : Slot245FallenIconPrizeProcessorBase
    {
        public Slot245FallenIconPrizeProcessor(
            IList<int> prizeTypes, 
            IFramePulse framePulse, 
            ISpinStopFooter footer, 
            ISlotSceneProvider sceneProvider,
            IReelEngine reelEngine,
            IFooterFreeSpinsTotalWinController totalWinController) 
            : base(prizeTypes, framePulse, footer, sceneProvider, reelEngine, totalWinController)
        {
        }

        protected override async Task ProcessAsync(ISlot245FallenIcon icon, CancellationToken token)
        {
            await MoveToFooterAsync(icon, token);
            // Runs only after the move has finished. For example, PrizeValue 20 with WinMultiplier
            // 2 adds 40.
            await SetTotalWinAsync(icon.PrizeValue * icon.WinMultiplier, token);
        }
    }
}
