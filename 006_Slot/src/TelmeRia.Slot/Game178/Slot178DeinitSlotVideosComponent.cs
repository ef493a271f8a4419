/*
 * Turns the cash-icon videos on only while a respin round is running, and shuts them down
 * otherwise, following the reel state from the initial game and from each request. Initialize
 * collects the non-idle videos of each animated cash icon node and then deinitialises them. After
 * that, the InitGame and MakeRequest handlers ask the respin detector which state to switch to.
 * _isActive records the current state, so repeated requests in the same state do nothing. When
 * switching on, only videos for the current denomination are started, and jackpot icons also get
 * their named animation, all run by one activator that is paused while the scene is inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot178
{
    internal class Slot178DeinitSlotVideosComponent : SlotComponent
    {
        private readonly IActivityReSpinDetector _reSpinDetector;
        private readonly Slot178DenominationPanelComponent _denominationPanelComponent;
        /// <summary>
        /// Offset between an animated icon id and its base id; it is 31 when taken from
        /// Slot178Constants.
        /// </summary>
        private readonly int _duplicateIconIndexInterval;

        /// <summary>
        /// Matches any non-digit and is used to strip a control node Id down to its number.
        /// </summary>
        private readonly Regex _regex = new Regex(@"\D");

        /// <summary>
        /// Includes both the animated (44..58) and the base (13..27) cash icons, so each gets its
        /// videos collected.
        /// </summary>
        private readonly int[] _slotAnimIcons = Slot178Constants.MightyAnimCashIds
            .Concat(Slot178Constants.MightyCashIds).ToArray();

        private Dictionary<AbstractNode, List<VideoSpriteNode>> _iconsVideos;

        private ActionActivator _iconStateActivator;
        private IRespinsStateMachine<SpinResponse> _stateMachine;
        /// <summary>
        /// Starts true so that the DeinitializeIconsVideos call in Initialize actually runs and
        /// leaves the videos off.
        /// </summary>
        private bool _isActive = true;

        public Slot178DeinitSlotVideosComponent(
            IActivityReSpinDetector reSpinDetector,
            Slot178DenominationPanelComponent denominationPanelComponent,
            int duplicateIconIndexInterval)
        {
            _reSpinDetector = reSpinDetector;
            _denominationPanelComponent = denominationPanelComponent;
            _duplicateIconIndexInterval = duplicateIconIndexInterval;
        }

        /// <summary>
        /// Builds the video name fragment for the last chosen denomination; denomination 2 gives
        /// "pot_4". Only videos whose name contains this fragment are started.
        /// </summary>
        private string CurrentPatternDenomination => $"pot_{6 - _denominationPanelComponent.LastDenomination}";

        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal() =>
            _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;

            _stateMachine.MakeRequest.ParamedEntered += MakeRequest_ParamedEntered;
            _stateMachine.InitGame.ParamedEntered += InitGame_ParamedEntered;
        }

        public override void Unsubscribe()
        {
            if (_stateMachine != null)
            {
                _stateMachine.MakeRequest.ParamedEntered -= MakeRequest_ParamedEntered;
                _stateMachine.InitGame.ParamedEntered -= InitGame_ParamedEntered;
            }

            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();

            _iconStateActivator = new ActionActivator(
                MachineEnvironment.Game.FramePulse, null);

            // Videos must be gathered before the first deinitialise call, because that call
            // iterates this dictionary.
            _iconsVideos = GetIconsVideos();

            DeinitializeIconsVideos();
        }

        public override void Deinitialize()
        {
            _iconStateActivator?.Stop();
            base.Deinitialize();
        }

        /// <summary>
        /// Pausing rather than stopping keeps the jackpot animations where they are while the scene
        /// is inactive.
        /// </summary>
        private void OnActiveChanged(Monosyne.Components.GameComponent pulser)
        {
            if (_iconStateActivator != null)
            {
                _iconStateActivator.Pause = !pulser.Active;
            }
        }

        /// <summary>
        /// Icons with no node are skipped. Icons that have videos get an entry holding only videos
        /// whose name lacks "idle", which can leave an empty list; idle videos are never touched by
        /// this component.
        /// </summary>
        private Dictionary<AbstractNode, List<VideoSpriteNode>> GetIconsVideos()
        {
            var result = new Dictionary<AbstractNode, List<VideoSpriteNode>>();
            var iconModel = MachineEnvironment.IconModel;
            foreach (var icon in _slotAnimIcons)
            {
                var animNode = iconModel.Icon(icon);
                if (animNode is null)
                {
                    continue;
                }

                var videos = animNode.FindByType<VideoSpriteNode>();
                if (videos.Any())
                {
                    result.Add(animNode, videos.Where(video => !video.VideoName.Contains("idle")).ToList());
                }
            }

            return result;
        }

        private void InitGame_ParamedEntered(SpinResponse current, SpinResponse previous)
        {
            TryInitializeDeinitializeIconVideos(current, previous);
        }

        private void MakeRequest_ParamedEntered(SpinResponse current, SpinResponse previous)
        {
            TryInitializeDeinitializeIconVideos(current, previous);
        }

        /// <summary>
        /// The same check runs on the initial game and on each request, so the videos follow
        /// whether the detector reports a respin round for the current response compared with the
        /// previous one.
        /// </summary>
        private void TryInitializeDeinitializeIconVideos(SpinResponse current, SpinResponse previous)
        {
            if (_isDisposed)
            {
                return;
            }

            if (_reSpinDetector.IsActive(current.ViewReels, current, previous))
            {
                InitializeIconsVideos();
            }
            else
            {
                DeinitializeIconsVideos();
            }
        }

        private void DeinitializeIconsVideos()
        {
            if (!_isActive)
            {
                return;
            }

            _isActive = false;

            foreach (var key in _iconsVideos)
            {
                foreach (var videoNode in key.Value)
                {
                    // Only videos with no decoded frame that are still at frame 0 are hidden and
                    // deinitialised; all others are left as they are.
                    if (videoNode.VideoFrame is null && videoNode.Frame == 0)
                    {
                        videoNode.Visible = false;
                        videoNode.Active = false;
                        videoNode.Deinitialize();
                    }
                }
            }
        }

        private void InitializeIconsVideos()
        {
            if (_isActive)
            {
                return;
            }

            _isActive = true;

            List<AbstractIntervalAction> iconJackpotStateActions = new List<AbstractIntervalAction>();
            foreach (var pair in _iconsVideos)
            {
                var icon = pair.Key;
                var videos = pair.Value;
                // The first child is taken as the control node, and its Id carries the icon
                // number.
                var controlNode = (ControlNode) icon.Children[0];

                // Example: digits 54 exceed 31, so the icon id becomes 23, which is a jackpot
                // icon; digits 20 stay 20.
                int id = int.Parse(_regex.Replace(controlNode.Id, string.Empty));
                int iconId = id > _duplicateIconIndexInterval
                    ? id - _duplicateIconIndexInterval
                    : id;

                foreach (var video in videos)
                {
                    // Starts only videos that are not yet initialised, are still at frame 0 with
                    // no frame, and are named for the current denomination; videos for other
                    // denominations stay off.
                    if (video.VideoFrame is null && video.Frame == 0 && !video.IsInitialized &&
                        video.VideoName.Contains(CurrentPatternDenomination))
                    {
                        video.Initialize();
                        video.Active = true;
                        video.Visible = true;
                    }
                }

                if (Slot178Constants.JackpotIconIds.Contains(iconId))
                {
                    // The jackpot state name, such as "mini" for id 23, selects the animation to
                    // play.
                    iconJackpotStateActions.Add(icon.GetAnimation(Slot178Constants.JackpotIconStates[iconId]));
                }

                // Restarting puts the icon's state machine back at its start for the new round.
                controlNode.StateMachine.Restart();
            }

            // All the collected jackpot animations run side by side under the one activator.
            _iconStateActivator.Action = new Monosyne.Actions.Interval.ParallelInterval(iconJackpotStateActions);
            _iconStateActivator.Start();
        }
    }
}
