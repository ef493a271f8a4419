/*
 * Lights up or dims a row of denomination icons depending on whether the current bet reaches each
 * item's bet threshold. Initialize finds the panel and its button, then pairs the icon and video
 * nodes item_1, item_2 and so on into DenominationItem entries. On the first InitGame entry, each
 * item's Bet threshold is read from the response's denomination feature through the bet manager,
 * and every icon is set. Later BetChanged events re-check the items and play one sound for a newly
 * reached level. Start and Recovery hide the panel, leaving free spins shows it again, and footer
 * big-button changes enable or disable the popup button.
 */
using System.Collections.Generic;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.BetEvents;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.BaseGame;
using Monosyne.Actions;
using Core.Utils;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot141.Denomination
{
    internal class Slot141DenominationPanelComponent : ListenerSlotComponent, IListener<Start>, IListener<Recovery>, IListener<BetChanged>
    {
        /// <summary>
        /// Scene ids of the panel container and of the popup button inside it. Subclasses may
        /// replace them before Initialize runs.
        /// </summary>
        protected string FeatureTemplate = "denomination";
        protected string ButtonTemplate = "btn_jackpot";

        private const string ItemsTemplate = "items";
        private const string VideoTemplate = "items_video";
        /// <summary>
        /// Id format of a sound container, filled with the zero-based item index, so item_1 uses
        /// index 0.
        /// </summary>
        private const string SoundTemplate = "feature_ui_{0}";

        protected ContainerNode _panel;
        private WidgetNode _popupButton;
        private GameFeatureManager _betManager;
        /// <summary>
        /// Kept in scene order, so entry i lines up with entry i of the denomination feature list.
        /// </summary>
        protected readonly List<DenominationItem> _denominationItems = new List<DenominationItem>();

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.Footer.OnBigButtonsEnableChanged += EnablePopupButton;
            GameStateMachine.InitGame.ParamedEntering += InitGameOnParamedEntering;
            GameStateMachine.EndOfFreeSpins.ParamedExited += EndOfFreeSpins_ParamedExited;
        }

        public override void Initialize()
        {
            base.Initialize();
            _betManager = MachineEnvironment.BetManager;
            _panel = MachineEnvironment.SlotScene.FindById<ContainerNode>(FeatureTemplate);
            _popupButton = _panel.FindById<WidgetNode>(ButtonTemplate);
            InitializeDenominationItems();
        }
        /// <summary>
        /// The null checks let Unsubscribe run even when the footer or the state machine is no
        /// longer set.
        /// </summary>
        public override void Unsubscribe()
        {
            if (MachineEnvironment.Footer != null)
            {
                MachineEnvironment.Footer.OnBigButtonsEnableChanged -= EnablePopupButton;
            }

            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntering -= InitGameOnParamedEntering;
                GameStateMachine.EndOfFreeSpins.ParamedExited -= EndOfFreeSpins_ParamedExited;
            }

            base.Unsubscribe();
        }
        /// <summary>
        /// The event's Count is used as the bet value and compared with each item's Bet threshold.
        /// </summary>
        public virtual void Handle(BetChanged e)
        {
            UpdateIcons(e.Count);
        }

        public void Handle(Start e)
        {
            SwitchPanelVisibility(false);
        }

        public virtual void Handle(Recovery e)
        {
            SwitchPanelVisibility(false);
        }
        public virtual void EndOfFreeSpins_ParamedExited(SpinResponse current, SpinResponse previous)
        {
            SwitchPanelVisibility(true);
        }

        private void SwitchPanelVisibility(bool isActive)
        {
            _panel.PostStateMachineEvent(isActive ? "on" : "off");
        }

        protected virtual void InitializeDenominationItems()
        {
            var denominationIcons = _panel.FindById<ContainerNode>(ItemsTemplate);
            var denominationVideos = _panel.FindById<ContainerNode>(VideoTemplate);

            // The loop has no end condition and stops at the first index where either the icon or
            // the video node is missing. If item_1 to item_3 exist in both containers, three items
            // are created.
            for (var i = 1;; i++)
            {
                var icon = denominationIcons.FindById<ControlNode>($"item_{i}");
                var video = denominationVideos.FindById<ControlNode>($"item_{i}");
                if ((icon == null) || (video == null)) break;
                var denominationItem = new DenominationItem
                {
                    Icon = new AnimElement(icon.GetAnimation("anim"), icon.GetAnimation("dimmed")),
                    Effect = new AnimElement(video.GetAnimation("anim"), video.GetAnimation("dimmed")),
                    Sound = MachineEnvironment.SoundsScene.FindById<ContainerNode>(string.Format(SoundTemplate, i - 1))?.Children[0].ExtractSound(),
                    ActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse, null)
                };
                _denominationItems.Add(denominationItem);
            }
        }

        /// <summary>
        /// The handler removes itself, so thresholds and initial icons are set on the first
        /// InitGame entry only.
        /// </summary>
        private void InitGameOnParamedEntering(SpinResponse current, SpinResponse previous)
        {
            GameStateMachine.InitGame.ParamedEntering -= InitGameOnParamedEntering;

            var denomination = CurrentResponse.GetDenominationFeature();
            // Bounded by both counts, so items past the end of the feature list keep their
            // previous Bet.
            for (var i = 0; i < _denominationItems.Count && i < denomination.Count; i++)
            {
                _denominationItems[i].Bet = _betManager.GetBetValue(denomination[i]);
            }

            // Uses the bet manager's current feature value as the bet, not a value from the
            // response.
            InitIcons(current, _betManager.FeatureValue);
        }

        protected virtual void InitIcons(SpinResponse current, long bet)
        {
            // The video effect is left out only when the response's mode is the walking-wild
            // minigame and free spins remain. In every other case, including that mode with zero
            // free spins, the effect plays.
            var isShowAnimation = !Slot141Helper.IsWalkingWildMinigame(current.freeSpinModeId) || current.FreeSpins.Count == 0;
            foreach (var icon in _denominationItems)
            {
                // With thresholds 50, 100 and 200 and a bet of 100, the first two icons go active
                // and the third is dimmed.
                var active = bet >= icon.Bet;
                TurnIconToState(icon, active, isShowAnimation);
            }
        }
        
        protected virtual void UpdateIcons(long bet)
        {
            DenominationItem activeItem = null;
            // Starts at index 1, so bet changes never touch the first item, which keeps the state
            // InitIcons gave it.
            for (var i = 1; i < _denominationItems.Count; i++)
            {
                var icon = _denominationItems[i];
                var active = bet >= icon.Bet;
                // Icons whose state does not change are skipped, so their running animation is not
                // restarted.
                if (icon.IsActive == active) continue;
                var isUpd = TurnIconToState(icon, active);
                // TurnIconToState returns true, so activeItem ends up as the last item, in index
                // order, that turned active. If the bet rises from 50 to 200 with thresholds 50,
                // 100 and 200, items 1 and 2 turn active and only item 2's sound plays.
                if (active && isUpd)
                {
                    activeItem = icon;
                }
            }
            // Stopping before playing restarts the sound from its beginning, even if it is still
            // playing.
            activeItem?.Sound?.Stop();
            activeItem?.Sound?.Play();
        }
        
        /// <summary>
        /// Stopping the activator first lets the new action replace a running one instead of
        /// overlapping it.
        /// </summary>
        private bool TurnIconToState(DenominationItem icon, bool active, bool isShowAnimation = true)
        {
            icon.IsActive = active;
            icon.ActionActivator.Stop();
            icon.ActionActivator.Action = active ? GetActiveAction(icon, isShowAnimation) : GetDimmedAction(icon);
            icon.ActionActivator.Start();
            return true;
        }
        
        protected AbstractIntervalAction GetActiveAction(DenominationItem icon, bool isShowAnimation = true)
        {
            // An empty zero-length action keeps the parallel pair intact when the effect is not
            // shown.
            var effectAction = isShowAnimation ? icon.Effect.ActiveAnimation : new EmptyIntervalAction(0);
            return new ParallelInterval(icon.Icon.ActiveAnimation, effectAction);
        }
        
        protected AbstractIntervalAction GetDimmedAction(DenominationItem icon)
        {
            return new ParallelInterval(icon.Icon.DimmedAnimation, icon.Effect.DimmedAnimation);
        }

        private void EnablePopupButton(bool enabled)
        {
            // Sets both the input flag and the visual state: "up" when enabled, "dis" when
            // disabled.
            _popupButton.Disabled = !enabled;
            _popupButton.PostStateMachineEvent(enabled ? "up" : "dis");
        }
    }
}
