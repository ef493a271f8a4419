/*
 * Plays a "collect" animation on every scatter icon in the current spin's view reels. The icon
 * animations run in one parallel group together with a short delay. After that group, the
 * animations on those icons are stopped. The whole sequence runs through the frame pulse, and the
 * returned task is bound to the cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Providers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot408.Progression
{
    public class Slot408ScatterCollectController
    {
        /// <summary>
        /// Added to the parallel group next to the icon animations, so the group lasts at least
        /// this delay before the stop step runs.
        /// </summary>
        private const int AnimationDelay = 100;
        private const string Collect = "collect";

        private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
        private readonly Slot408IconsConfig _iconsConfig;
        private readonly IFramePulse _framePulse;
        private readonly Slot408IconAnimationProvider _iconAnimationProvider;

        public Slot408ScatterCollectController(IResponseProvider<Slot408MaasSpinModel> responseProvider,
            Slot408IconsConfig iconsConfig,
            IFramePulse framePulse, Slot408IconAnimationProvider iconAnimationProvider)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _framePulse = framePulse;
            _iconAnimationProvider = iconAnimationProvider;
        }

        /// <summary>
        /// Returns a completed task when there is no response, no view reels or no scatter.
        /// Otherwise it returns the running action task; the catches here only cover errors raised
        /// while that action is being built and started.
        /// </summary>
        public Task ShowScattersCollectAsync(CancellationToken token)
        {
            var positions = GetPositions();
            if (positions.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            try
            {
                var scattersIconAnimations = new List<AbstractIntervalAction>();

                foreach (var position in positions)
                {
                    scattersIconAnimations.Add(_iconAnimationProvider
                        .GetAnimationOnIcon(position.Reel, position.Line, Collect));
                }

                // The delay is added after the loop, so it is always in the group, whatever the
                // number of scatters.
                scattersIconAnimations.Add(new DelayAction(AnimationDelay));

                return _framePulse.StartActionAsync(
                    new SeriesAction(new ParallelInterval(scattersIconAnimations),
                        _iconAnimationProvider.StopAnimationOnIcons(positions)), token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception)
            {
            }

            return Task.CompletedTask;
        }

        //Scatter Icons on last frame
        private IList<IconIndex> GetPositions()
        {
            // Same lookup as in the progression controller, but read from the Slot408MaasSpinModel
            // response; returns null when the response or its view reels are missing.
            var response = _responseProvider.Current;
            if (response == null)
            {
                return null;
            }

            var view = response.ViewReels;
            if (view == null)
            {
                return null;
            }

            return view.Find(_iconsConfig.ScatterIcons);
        }
    }
}
