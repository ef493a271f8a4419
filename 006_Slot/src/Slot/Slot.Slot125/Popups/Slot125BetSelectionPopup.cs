/*
 * Bet selection popup that makes one entry per offered bet id. Each entry's total bet is shown on
 * a matching "play" button, and the per-icon prices are scaled by the chosen bet. PostInitialize
 * must be called after construction: it takes the bet manager and event aggregator, creates the
 * two action runners, then prepares bets before icons. Then either an idle animation cycles
 * through every bet, updating icon prices for each, or only the bet matching the current feature
 * id is highlighted. A button press stops that loop, resets all buttons, plays the selection
 * animation, sets the feature id, sends BetChanged and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Events.BetEvents;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot125.Popups
{
    /// <summary>
    /// Slot 125 bet selection popup
    /// </summary>
    [Slots.Common.Scene.Resources.Slot.SlotResource("slot/popups/choosebet/scene.object")]
    internal class Slot125BetSelectionPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// One pay-table entry with scene text. Prices is indexed first by denomination position,
        /// then by text slot, and Text holds the text node for each slot.
        /// </summary>
        private class IconInfo
        {
            public int Id;
            public List<List<int>> Prices;
            public AbstractTextRendererNode[] Text;
        }

        /// <summary>
        /// Ties a denomination position (the index in the betIds list) to its bet id, per-line bet,
        /// total bet, and the button, text and animations found for that position.
        /// </summary>
        protected class BetInfo
        {
            public int DenominationId;
            public int BetId;
            public double Bet;
            public double TotalBet;
            public AbstractButtonNode Button;
            public AbstractTextRendererNode Text;
            public AbstractIntervalAction IdleAnimation;
            public AbstractIntervalAction SelectionAnimation;
            public AbstractIntervalAction ResetAnimation;
        }

        /// <summary>
        /// Returns the popup itself, so the caller can hand it to the popup controller.
        /// </summary>
        public GameComponent SceneObject
        {
            get { return this; }
        }

        private GameFeatureManager _betManager;
        private IEventAggregator _eventAggregator;

        protected ActionActivator _actionActivator;
        private ActionLauncher _actionLauncher;

        /// <summary>
        /// Kept in betIds order, so each entry's DenominationId equals its index here. The same
        /// index selects the price row in every icon.
        /// </summary>
        protected readonly List<BetInfo> _bets = new List<BetInfo>();
        private readonly List<IconInfo> _icons = new List<IconInfo>();

        private const string IconTemplate = "icon{0}";
        private const string IconTextTemplate = "txt{0}";
        private const string ButtonTemplate = "play{0}";
        private const string ButtonAnimationTemplate = "play{0}_video";

        private const string IconPriceTemplate = "{0}";
        private const string BetTemplate = "BET {0}";
        /// <summary>
        /// Prices are multiplied by the per-line bet and then divided by this value. For example, a
        /// price of 500 with a bet of 2 gives 500 * 2 / 1000 = 1.
        /// </summary>
        private const double ICON_PRICE_DIVIDER = 1000;

        /// <summary>
        /// Offset added to zero-based positions when building node ids. Denomination 0 maps to
        /// "play1" and "play1_video", and text slot 0 maps to "txt1". Subclasses can override it
        /// for a different numbering.
        /// </summary>
        protected virtual int IdCorrection
        {
            get { return 1; }
        }

        public Slot125BetSelectionPopup(ControlNode node)
            : base(node)
        {
        }

        public virtual void PostInitialize(
            MachineEnvironment machineEnvironment,
            Dictionary<int, List<List<int>>> payTables,
            IList<int> betIds, bool showIdleAnimation)
        {
            _betManager = machineEnvironment.BetManager;
            _eventAggregator = machineEnvironment.EventAggregator;
            // The activator runs the looping idle or highlight animation and can be stopped. The
            // launcher runs one-shot actions that can be awaited on a button press. Both are
            // driven by the game's frame pulse.
            _actionActivator = new ActionActivator(machineEnvironment.Game.FramePulse, null);
            _actionLauncher = new ActionLauncher(machineEnvironment.Game.FramePulse, null);
            // The order matters. Bets must exist before their texts and buttons are set up, and
            // icons must be collected before any UpdateIconsTexts call from the animation or the
            // denomination lookup.
            PrepareBets(betIds);
            UpdateBetsTexts();
            SubscribeBetsButtons();
            PrepareIcons(payTables);
            if (showIdleAnimation)
            {
                StartIdleAnimation();
            }
            else
            {
                FindAndSetCurrentDenomination();
            }
        }

        private void PrepareBets(IList<int> betIds)
        {
            // Each bet id's position in the list becomes its denomination id. All buttons and
            // animation holders are looked up inside the "buttons_plays" container.
            var holder = FindById<ContainerNode>("buttons_plays");
            for (int i = 0; i < betIds.Count; i++)
            {
                _bets.Add(GetBetInfo(i, betIds[i], holder));
            }
        }

        private BetInfo GetBetInfo(int denominationId, int betId, ContainerNode holder)
        {
            var bet = _betManager.GetBetValue(betId);
            // The total bet is the per-line bet times the line count. For example, bet 0.5 with 20
            // lines gives 10, shown as "BET 10".
            var totalBet = bet * _betManager.LinesCount;
            var button = holder.FindById<AbstractButtonNode>(string.Format(ButtonTemplate, denominationId + IdCorrection));
            var text = button.FindById<AbstractTextRendererNode>("bet_txt");
            // The animation holder is a sibling of the button in the same container and is named
            // with the "_video" suffix.
            var animationHolder = holder.FindById<ControlNode>(string.Format(ButtonAnimationTemplate, denominationId + IdCorrection));
            var idleAnimation = animationHolder.GetAnimation("show");
            var selectionAnimation = animationHolder.GetAnimation("show_win");
            var resetAnimation = animationHolder.GetAnimation("default");
            return new BetInfo
            {
                DenominationId = denominationId,
                BetId = betId,
                Bet = bet,
                TotalBet = totalBet,
                Button = button,
                Text = text,
                IdleAnimation = idleAnimation,
                SelectionAnimation = selectionAnimation,
                ResetAnimation = resetAnimation,
            };
        }

        private void UpdateBetsTexts()
        {
            foreach (var bet in _bets)
            {
                bet.Text.TextRenderer.Text = string.Format(BetTemplate, bet.TotalBet.ToShortenedString(3, 2));
            }
        }

        private void SubscribeBetsButtons()
        {
            foreach (var bet in _bets)
            {
                // The lambda captures the foreach variable, which C# creates fresh for each
                // iteration, so each button reports its own bet.
                bet.Button.Clicked += () => OnBetButtonPressed(bet);
            }
        }

        private void PrepareIcons(Dictionary<int, List<List<int>>> payTables)
        {
            // Keys are icon ids. Entries whose scene container or text nodes are missing come back
            // null and are skipped.
            foreach (var indexPrice in payTables)
            {
                var icon = GetIconInfo(indexPrice.Key, indexPrice.Value);
                if (icon != null)
                {
                    _icons.Add(icon);
                }
            }
        }

        private IconInfo GetIconInfo(int id, List<List<int>> prices)
        {
            // Returns null when there is no "icon{id}" container, so pay-table entries without a
            // scene icon are ignored.
            var holder = FindById<ContainerNode>(string.Format(IconTemplate, id));
            if (holder == null)
            {
                return null;
            }

            var iconInfo = new IconInfo
            {
                Id = id,
                Prices = prices,
                Text = new AbstractTextRendererNode[prices.First().Count]
            };
            for (int i = 0; i < prices.First().Count; i++)
            {
                iconInfo.Text[i] = holder.FindById<AbstractTextRendererNode>(string.Format(IconTextTemplate, i + IdCorrection));
            }

            // A single missing text node drops the whole icon, so later price updates never write
            // to a null text.
            if (iconInfo.Text.Any(x => x == null))
            {
                return null;
            }
            return iconInfo;
        }

        private void UpdateIconsTexts(int denominationId, double bet)
        {
            foreach (var icon in _icons)
            {
                // Selects the row for the chosen denomination position. Every kept icon therefore
                // needs a row for each bet position that can be shown.
                var prices = icon.Prices[denominationId];
                for (int i = 0; i < prices.Count; i++)
                {
                    var price = (prices[i] * bet / ICON_PRICE_DIVIDER).ToShortenedString(3, 2);
                    icon.Text[i].TextRenderer.Text = string.Format(IconPriceTemplate, price); 
                }
            }
        }

        protected virtual void FindAndSetCurrentDenomination()
        {
            GameFeatureModel fm = _betManager.Feature;
            var betId = fm.Id;
            // Falls back to the last bet when the current feature id matches none of the offered
            // bets. With no bets at all, Last() throws.
            var currentBet = _bets.FirstOrDefault(x=> x.BetId == betId) ?? _bets.Last();
            UpdateIconsTexts(currentBet.DenominationId, currentBet.Bet);
            // Only this bet's "show" animation repeats, and the icon prices are set once for it.
            _actionActivator.Action = new RepeatInterval(currentBet.IdleAnimation);
            _actionActivator.Start();
        }

        private void StartIdleAnimation()
        {
            _actionActivator.Action = new RepeatInterval(CreateIdleAnimation());
            _actionActivator.Start();
        }

        /// <summary>
        /// Visits bets from last to first. For each bet it adds a price update, then that bet's
        /// "show" animation, then its "default" reset, all in one series that the caller wraps in
        /// RepeatInterval.
        /// </summary>
        private AbstractIntervalAction CreateIdleAnimation()
        {
            var actions = new List<AbstractIntervalAction>();
            //NOTE: Anim "show" begins with index 1 and finish with 0
            for (int i = _bets.Count - 1; i >= 0; i--)
            {
                //NOTE: Need to avoid capturing modified loop variable
                var bet = _bets[i];
                // Because the price update is a step in the series, prices change at the same
                // moment as the button being animated.
                actions.Add(new FuncIntervalAction(() => UpdateIconsTexts(bet.DenominationId, bet.Bet)));
                actions.Add(bet.IdleAnimation);
                actions.Add(bet.ResetAnimation);
            }
            return new SeriesAction(actions);
        }

        private AbstractIntervalAction CreateResetAnimation()
        {
            var actions = new List<AbstractIntervalAction>();
            // Every reset animation runs in parallel with the step that disables all buttons. A
            // second press therefore cannot start another selection while the first one is
            // running.
            _bets.ForEach(bet => actions.Add(bet.ResetAnimation));
            actions.Add(new FuncIntervalAction(() => _bets.ForEach(x => x.Button.Disabled = true)));
            return new ParallelInterval(actions);
        }

        private async void OnBetButtonPressed(BetInfo bet)
        {
            // Ends the idle or highlight loop before the one-shot animations take over the
            // buttons.
            _actionActivator.Stop();
            UpdateIconsTexts(bet.DenominationId, bet.Bet);
            // Each await keeps the order: reset, then selection animation, then the bet is applied
            // and the popup closes.
            await _actionLauncher.StartActionAsync(CreateResetAnimation());
            await _actionLauncher.StartActionAsync(bet.SelectionAnimation);
            SetBet(bet.BetId);
            ClosePopup();
        }

        private void SetBet(int betId)
        {
            _betManager.SetFeatureId(betId);
            // BetChanged carries the manager's values read after SetFeatureId and is marked as a
            // user action.
            var args = new BetChanged(_betManager.FeatureValue, _betManager.TotalFeatureValue, BetUpdateSource.UserAction);
            _eventAggregator.SendMessage(args);
        }

        private void ClosePopup()
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The null-conditional covers disposal of a popup whose PostInitialize never ran.
                _actionLauncher?.Dispose();
            }
        }
    }
}
