/*
 * Plays the cash icon win after a re-spin. It waits 500, then plays the win sound and every cash
 * icon animation on the first five view reels of the current spin response together. Cancellation
 * ends the method quietly, and other errors are logged rather than thrown.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

#endregion

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.RespinWin
{
    public class Slot354RespinWinIconsController
    {
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot354Config _config;
        private readonly IMultiReelEngine _reelEngines;

        /// <summary>
        /// The sound node is looked up in the sound scene only when the first animation runs, not
        /// at construction.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _winSound;

        private const int ReelsCount = 5;
        private const int WinIconsDelay = 500;
        private const string CashIconWinSound = "cash_win_sound";

        public Slot354RespinWinIconsController(Slot354Config config, IFramePulse framePulse,
                                                 IResponseProvider<SpinResponse> responseProvider, IMultiReelEngine reelEngines,
                                                 TelmeRia.Slot.Scene.ISlotSceneProvider sceneProvider)
        {
            this._config = config;
            this._framePulse = framePulse;
            this._responseProvider = responseProvider;
            this._reelEngines = reelEngines;
            // Requires a control with id "cash_win_sound" in the sound scene. It is looked up on
            // first use.
            this._winSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>(CashIconWinSound).ExtractSound());
        }

        public async Task AnimateIconsAsync(CancellationToken token)
        {
            try
            {
                // The sound is the first entry of the parallel group, so it starts together with
                // the icon animations.
                var actions = new List<AbstractIntervalAction> { new PlaySoundAction(this._winSound.Value) };

                for (int reelIndex = 0; reelIndex < ReelsCount; reelIndex++)
                {
                    // Each view reel is searched for any configured cash icon id, and the reel
                    // index is passed so that positions come back with their reel.
                    IList<IconIndex> cashIcons = this._responseProvider.Current.ViewReels[reelIndex]
                        .Find(reelIndex, this._config.Icons.CashIcons);
                    actions.AddRange(cashIcons.Select(cashIcon => this.GetIconAnimations(cashIcon.Reel, cashIcon.Line)));
                }

                // The delay runs first, then the whole parallel group. The token is passed to the
                // action and to the await.
                await this._framePulse
                    .StartActionAsync(new SeriesAction(new DelayAction(WinIconsDelay), new ParallelInterval(actions)),
                                      token)
                    .WithCancellation(token);
            }
            catch (OperationCanceledException) { }
            catch (Exception e)
            {
                // Only the message is logged, and the exception does not reach the caller.
                Monosyne.Dev.Log.Error(e.Message);
            }
        }

        private AbstractIntervalAction GetIconAnimations(int reel, int line)
        {
            // Every animation comes from engine 0 and uses the animation named "anim", whichever
            // reel holds the icon.
            return this._reelEngines.ReelEngines[0].GetIconAnimation(reel, line, "anim");
        }
    }
}
