/*
 * Runs the Slot178 denomination panel: one icon item per bet tier, a shared bet tooltip and a
 * respin counter. When the bet changes, UpdateIcons picks the highest tier whose Bet does not
 * exceed the bet and refreshes the tooltip text. Only when the tier itself changes does it also
 * switch the icon animations and the counter, play the tooltip and post tier states to the pot
 * icons. Three frame-pulse activators play these animations. They are created in Initialize,
 * paused while the game scene is inactive, and stopped in Deinitialize, so Initialize must run
 * before the scene events arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot141.Denomination;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot178.Denomination
{
    internal class Slot178DenominationPanelComponent : Slot141DenominationPanelComponent
    {
        // scene constants
        private const string PanelItems = "panel_icons";
        private const string ItemTemplate = "icon_{0}";
        private const string PanelItemsVideo = "panel_icons_video";
        private const string FeatureSoundTemplate = "feature_ui_{0}";
       private const string ActiveAnimationState = "active";
 
        private const string SwitchPopupsId = "switch_popups";
        private const string SwitchStateTemplate = "switch_{0}";


		// respins
		private const string RespinCounterTextName = "respin_counter";

		// tooltipBet
		private const string TooltipBetTextName = "bet";

        // other stuff
        protected readonly IDenominationHelper _denominationHelper;
        /// <summary>
        /// Decides whether a respin is running; no tooltip is shown while it is.
        /// </summary>
        private readonly IActivityReSpinDetector _reSpinDetector;
        private readonly IList<int> _scatterMiniGameIds;
        /// <summary>
        /// Ids of the reel icons whose state machines follow the current tier.
        /// </summary>
        private readonly IList<int> _potsIconsIds;

        // values
		public int LastDenomination { get; private set; }

        // bets id
        private IList<int> _betIds;

        // action activators
        private ActionActivator _iconSateActivator;
		/// <summary>
		/// Plays the active and dimmed switch animations of the panel icons.
		/// </summary>
		private ActionActivator _denominationActivator;
        /// <summary>
        /// Plays the tooltip sequence; StopSwitchIconAnimation ends it when a new request begins.
        /// </summary>
        private ActionActivator _tooltipActivator;

        // other scene objects
		private AbstractTextRendererNode _textTooltipBet;
		private AbstractTextRendererNode _textRespinCounter;

        public Slot178DenominationPanelComponent(IDenominationHelper denominationHelper, IActivityReSpinDetector reSpinDetector,
                                                 IList<int> scatterMiniGameIds, IList<int> potsIconsIds)
        {
            _denominationHelper = denominationHelper;
            _reSpinDetector = reSpinDetector;
            // Starts at the helper's undefined value, which StopSwitchIconAnimation treats as no
            // tier chosen yet.
            LastDenomination = denominationHelper.UndefinedDenomination;
            _scatterMiniGameIds = scatterMiniGameIds;
            _potsIconsIds = potsIconsIds;
            RedefineSceneObjectIdentifiers();
        }

        public override void Initialize()
        {
            base.Initialize();

            _betIds = StartGameResponse.GetDenominationFeature();

			_iconSateActivator = new ActionActivator(MachineEnvironment.Game.FramePulse, null);
			_denominationActivator = new ActionActivator(MachineEnvironment.Game.FramePulse, null);
            _tooltipActivator = new ActionActivator(MachineEnvironment.Game.FramePulse, null);
        }

        public override void Subscribe()
        {
            base.Subscribe();

            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
            GameStateMachine.MakeRequest.Entering += StopSwitchIconAnimation;
        }

        public override void Unsubscribe()
        {
            // The state machine may be gone at teardown; the scene handler is removed in either
            // case.
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.Entering -= StopSwitchIconAnimation;
            }
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;

            base.Unsubscribe();
        }

        public override void Deinitialize()
        {
            // The null-conditional operator lets Deinitialize run even if Initialize never created
            // the activators.
            _iconSateActivator?.Stop();
			_denominationActivator?.Stop();
            _tooltipActivator?.Stop();

            base.Deinitialize();
        }

		private void OnActiveChanged(GameComponent pulser)
		{
			_iconSateActivator.Pause = !pulser.Active;
			_denominationActivator.Pause = !pulser.Active;
			_tooltipActivator.Pause = !pulser.Active;
		}

		private void StopSwitchIconAnimation()
		{
			// There is nothing to end when no tooltip action is set or no tier has been chosen.
			if (_tooltipActivator.Action == null || LastDenomination == _denominationHelper.UndefinedDenomination)
			{
				return;
			}
			_tooltipActivator.End();
			_tooltipActivator.Action = null;
		}

        #region Overrides of DenominationPanelComponent

        private void RedefineSceneObjectIdentifiers()
        {
            ButtonTemplate = "pt_button";
            FeatureTemplate = "switch_panel";
        }

        protected override void InitializeDenominationItems()
        {
            var panelIcons = _panel.FindById<ContainerNode>(PanelItems);
            var panelIconsVideo = _panel.FindById<ContainerNode>(PanelItemsVideo);

            var tooltip = _panel.FindById<ControlNode>(SwitchPopupsId);

            _textTooltipBet = tooltip.FindById<AbstractTextRendererNode>(TooltipBetTextName);
            _textRespinCounter = _panel.FindById<AbstractTextRendererNode>(RespinCounterTextName);

            var icons = panelIcons.FindAllByPattern(ItemTemplate);

            // The loop is bounded by the IconStates count as well, so every item index has a state
            // for ChangeIconsState. It stops at the first icon without a matching video effect,
            // and the items added so far are kept.
            for (var i = 0; i < icons.Count && i < Slot178Constants.IconStates.Count; i++)
            {
				var icon = icons[i];
                // The effect is looked up by the name icon_{i}, while the icon comes from its
                // position in the pattern results.
                var iconEffect = panelIconsVideo.FindById<ControlNode>(string.Format(ItemTemplate, i));

                if (icon == null || iconEffect == null)
                {
                    break;
                }
                var item = new Slot178DenominationIconItem
                {
                    Id = i,
                    Icon = new AnimElement(icon.GetAnimation(ActiveAnimationState), icon.GetAnimation("dimmed")),
                    Effect = new AnimElement(iconEffect.GetAnimation(ActiveAnimationState), iconEffect.GetAnimation("dimmed")),
                    Sound = MachineEnvironment.SoundsScene.FindById<AbstractNode>(string.Format(FeatureSoundTemplate, i))?.ExtractSound(),
					IconTooltip = tooltip
                };

                _denominationItems.Add(item);
            }
            // The shared tooltip stays hidden until ShowTooltip plays its sequence.
            DeactivateObject(tooltip);
        }

        protected override void InitIcons(SpinResponse current, long bet)
        {
            UpdateIcons(bet);
        }

        public bool IsHighDenomination()
        {
            // Example: if the last bet id has a bet value of 50, the method returns true once
            // FeatureValue reaches 50.
            var lastBetId = _betIds.Last();
            var bet = MachineEnvironment.BetManager.GetBetValue(lastBetId);
            return MachineEnvironment.BetManager.FeatureValue >= bet;
        }

        protected override void UpdateIcons(long bet)
        {
            // This takes the last item whose Bet is at most the bet. With item bets 10, 20 and 50
            // and a bet of 30, itemIndex is 1. The bet must be at least the first item's Bet for
            // the index to be valid.
            var itemIndex = _denominationItems.FindLastIndex(i => i.Bet <= bet);
            // The tooltip text is refreshed on every call, even when the tier does not change.
            SetBetToTooltip(itemIndex, bet);
            if (LastDenomination == itemIndex)
            {
                return;
            }
            SetCurrentDenomination(itemIndex);
            AnimateSwitchIcon(itemIndex);
            ChangeTextRespinCounter(itemIndex);
			ShowTooltip(itemIndex);
            ChangeIconsState(itemIndex);
        }

		private void ChangeTextRespinCounter(int itemIndex)
		{
			if (_textRespinCounter == null)
			{
				return;
			}
			// Example: tier 0 shows 6 and tier 2 shows 4.
			_textRespinCounter.TextRenderer.Text = $"{6 - itemIndex}";
		}

        private void SetBetToTooltip(int itemIndex, long bet)
        {
            if (!(_denominationItems[itemIndex] is Slot178DenominationIconItem))
            {
                return;
            }
            if (_textTooltipBet == null)
            {
                return;
            }

            // Shows the total bet: with a bet of 5 and 20 lines, ToShortenedStringEx formats 100.
            _textTooltipBet.TextRenderer.Text = "Bet " + (bet * MachineEnvironment.BetManager.LinesCount).ToShortenedStringEx();

        }

        private void SetCurrentDenomination(int itemIndex)
        {
            LastDenomination = itemIndex;
        }

		private void ChangeIconsState(int itemIndex)
        {
            var actions = new List<AbstractIntervalAction>();
            // IconStates is indexed by tier, and InitializeDenominationItems created at most
            // IconStates.Count items.
            var state = Slot178Constants.IconStates[itemIndex];
            foreach (var iconId in _potsIconsIds)
            {
                var id = iconId;
                var icon = MachineEnvironment.IconModel.Icon(iconId);
                var blurIcon = MachineEnvironment.IconModel.Icon(iconId, true);
                // Jackpot icons also play the animation named for them in JackpotIconStates, and
                // all of these run in parallel.
                if (Slot178Constants.JackpotIconIds.Contains(id))
                {
                    actions.Add(icon.GetAnimation(Slot178Constants.JackpotIconStates[id]));
                }
                // The normal icon gets the tier state and the blurred icon gets the same state
                // with _idle appended.
                icon.Children[0].PostStateMachineEvent(state);
                blurIcon.Children[0].PostStateMachineEvent(state + "_idle");
            }
            _iconSateActivator.Action = new ParallelInterval(actions);
            _iconSateActivator.Start();
        }
		private void AnimateSwitchIcon(int itemIndex)
		{
			var actions = new List<AbstractIntervalAction>();
            // The index counts only Slot178 items, and only the item at itemIndex becomes active.
            _denominationItems.OfType<Slot178DenominationIconItem>().ForEach((item, index) =>
            {
				item.IsActive = index == itemIndex;
				actions.Add(GetSwitchIconAnimations(item));
			});
			// The previous switch animation is stopped before its action is replaced.
			_denominationActivator.Stop();
			_denominationActivator.Action = new ParallelInterval(actions);
			_denominationActivator.Start();
		}

        private void ShowTooltip(int itemIndex)
        {
            var response = GameStateMachine.Stop.CurrentResponse;
            // Uses the same scatter mini game test as the animation engine component, so no
            // tooltip plays for those results or during a respin.
            if (_reSpinDetector.IsActive(response.ViewReels, response, GameStateMachine.Stop.PreviousResponse) ||
                (response.IsScatter && _scatterMiniGameIds.Contains(response.miniGameId)))
            {
                return;
            }
			_tooltipActivator.Stop();
            _tooltipActivator.Action = ShowIconTooltip((Slot178DenominationIconItem)_denominationItems[itemIndex]);
            _tooltipActivator.Start();
		}

		private AbstractIntervalAction GetSwitchIconAnimations(Slot178DenominationIconItem item)
		{
			if (item == null)
			{
				// A null item adds an empty action so the parallel group still completes.
				return new EmptyIntervalAction();
			}
			var actions = new List<AbstractIntervalAction>();

			if (item.IsActive)
			{
				actions.Add(GetActiveAction(item));
				// The sound plays while the animations are being built, before the activator
				// starts them.
				item.Sound.PlaySound();
			}
			else
			{
				actions.Add(GetDimmedAction(item));
            }


            return new ParallelInterval(actions);
        }

        private AbstractIntervalAction ShowIconTooltip(Slot178DenominationIconItem info)
        {
            // The tooltip is shown, its switch_{Id} animation plays, and then it is hidden again.
            return new SequenceInterval(
                new FuncIntervalAction(() => ActivateObject(info.IconTooltip)),
                info.IconTooltip.GetAnimation(string.Format(SwitchStateTemplate, info.Id)),
                new FuncIntervalAction(() => DeactivateObject(info.IconTooltip)));
        }

		private void ActivateObject(GameComponent item)
		{
			// Activation initializes before showing; deactivation hides first and deinitializes
			// last, in reverse order.
			item.Initialize();
			item.Active = true;
			item.Visible = true;
        }

		private void DeactivateObject(GameComponent item)
		{
			item.Visible = false;
			item.Active = false;
            item.Deinitialize();
		}

        #endregion
    }
}
