/*
 * Ends a free-spins session by writing a random non-winning combination from the recover config
 * onto the reels. Each icon in the chosen combination goes to the reel engine at the same index.
 * It is set at positions (0,0) and (0,1) of that engine. Each write runs as a frame-pulse action,
 * and all writes are awaited together.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot379.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    public class Slot379FreeSpinsEndController
    {
        private readonly Slot379FreeSpinsRecoverConfig _freeSpinsRecoverConfig;
        private readonly Shared.Slot.MultiEngine.IMultiReelEngine _multiReelEngine;
        private readonly IFramePulse _framePulse;

        public Slot379FreeSpinsEndController(
            Slot379FreeSpinsRecoverConfig freeSpinsRecoverConfig,
            Shared.Slot.MultiEngine.IMultiReelEngine multiReelEngine,
            IFramePulse framePulse)
        {
            _freeSpinsRecoverConfig = freeSpinsRecoverConfig;
            _multiReelEngine = multiReelEngine;
            _framePulse = framePulse;
        }

        public Task ShowNonWinningCombinationAsync(CancellationToken token)
        {
            // The chosen combination must not hold more icons than there are reel engines, or the
            // index lookup below fails.
            var targetNonWinCombos = _freeSpinsRecoverConfig.BaseGameNonWinningCombinations.RandomElement();
            var actions = new List<Task<bool>>();
            int index = 0;
            targetNonWinCombos.ForEach(icon =>
            {
                // The index is read when the lambda runs, so each icon pairs with its own engine
                // even though the actions complete later.
                var reelEngine = _multiReelEngine.ReelEngines[index];
                actions.Add(_framePulse.StartActionAsync(new FuncIntervalAction(() => reelEngine.SetIconId(0, 0, icon), true), token));
                actions.Add(_framePulse.StartActionAsync(new FuncIntervalAction(() => reelEngine.SetIconId(0, 1, icon), true), token));
                index++;
            });
            return Task.WhenAll(actions).WithCancellation(token);
        }
    }
}
