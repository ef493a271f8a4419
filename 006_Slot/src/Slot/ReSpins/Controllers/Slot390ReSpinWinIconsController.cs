/*
 * Plays the win animation on each scatter icon in the current spin's view reels. The scatter ids
 * come from BgScatterIconIds in the icons config. For each matching position it takes the "anim"
 * animation from reel engine 0. It waits WinIconsDelay, then runs all the animations in parallel
 * on the frame pulse. Cancellation ends the method quietly, and any other exception is logged and
 * not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Dev;
using Monosyne.Ext;
using Slots.Common.Helpers;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers
{
    public class Slot390ReSpinWinIconsController
    {
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot390IconsConfig _iconsConfig;
        private readonly IMultiReelEngine _reelEngines;

        private const int ReelsCount = 5;
        private const int WinIconsDelay = 500;
        
        public Slot390ReSpinWinIconsController(Slot390IconsConfig iconsConfig,
            IFramePulse framePulse, IResponseProvider<SpinResponse> responseProvider, IMultiReelEngine reelEngines)
        {
            _iconsConfig = iconsConfig;
            _framePulse = framePulse;
            _responseProvider = responseProvider;
            _reelEngines = reelEngines;
        }

        public async Task AnimateIconsAsync(CancellationToken token)
        {
            // Returns without animating when there is no response or the view reels are null or
            // empty.
            if (_responseProvider.Current == null ||
                _responseProvider.Current.ViewReels.IsNullOrEmpty())
                return;

            try
            {
                List<AbstractIntervalAction> interval = new List<AbstractIntervalAction>();

                IList<IconIndex> scatterIconIndexes =
                    _responseProvider.Current.ViewReels.Find(_iconsConfig.BgScatterIconIds);

                // Returns when no scatter icon is on the reels, so no delay plays with nothing
                // after it.
                if (scatterIconIndexes.IsNullOrEmpty())
                    return;
                
                interval.AddRange(scatterIconIndexes.Select(cashIcon => GetIconAnimations(cashIcon.Reel, cashIcon.Line)));

                // The series runs the delay first and then every icon animation together;
                // WithCancellation lets the token end the await.
                await _framePulse.StartActionAsync(new SeriesAction(
                    new DelayAction(WinIconsDelay),
                    new ParallelInterval(interval))).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (System.Exception e)
            {
                Log.Error(e.Message);
            }
        }

        /// <summary>
        /// Always reads from engine 0 and the animation named "anim", whatever engine the respins
        /// use.
        /// </summary>
        private AbstractIntervalAction GetIconAnimations(int reel, int line)
            => _reelEngines.ReelEngines[0].GetIconAnimation(reel, line, "anim");
    }
}
