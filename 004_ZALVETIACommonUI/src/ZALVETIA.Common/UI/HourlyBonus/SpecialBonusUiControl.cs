/*
 * Drives a special-bonus panel loaded from a scene resource: a badge on a promotion button and a
 * tooltip, each moved between named states by sending string events to the state machines of child
 * nodes. InitializeComponents finds the child nodes by id, each one under a parent found just
 * before it, and OnInitialize wires the button click to PromotionButtonClicked. The caller picks
 * the badge content with UpdatePromotionButtonState, which also stores it in _currentState.
 * ShowBadge reads that stored state, and the click event passes it on. The text methods fill the
 * interval label and the two countdown labels.
 */
using System;
using System.Globalization;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.HourlyBonus
{
    [SceneResource("Panels/BottomPanel/specialBonusContent.object")]
    public class SpecialBonusUiControl : UiControl, ISpecialBonusUiControl
    {
        /// <summary>
        /// Last state passed to UpdatePromotionButtonState. It is null until then, and null does
        /// not equal States.Empty, so ShowBadge can show the badge before any state is set.
        /// </summary>
        private string _currentState;

        protected ControlNode _showingBadge;
        protected ControlNode _specialBonusToolltip;
        protected ButtonNode _specialBonusPromotionBtn;
        protected ControlNode _statesOfTooltips;
        protected ControlNode _statesOfBadge;
        protected BitmapTextNode _text_hyper_power_red;
        protected BitmapTextNode _text_express_bonus;
        protected BitmapTextNode _text_express_bonus_hyper_power_red;
        protected BitmapTextNode _text_mega_bonus_hyper_power_red;
        protected BitmapTextNode _expressBonusTimer;
        protected BitmapTextNode _megaBonusTimer;

        public SpecialBonusUiControl(AbstractNode root)
            : base(root)
        {
        }

        public AbstractNode Scene => this;

        public ControlNode SpecialBonusPromotionTooltip => _specialBonusToolltip;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambda reads _currentState when the click happens, not when it subscribes, so
            // handlers always get the latest state.
            _specialBonusPromotionBtn.Clicked += () => PromotionButtonClicked?.Invoke(_currentState);
        }

        /// <summary>
        /// Builds every label from an interval given in seconds. For example, 5400 gives 1.5 hours
        /// and "every 1.5 hours", and 7200 gives "every 2 hours". Any interval of one hour or less,
        /// such as 3600 or 1800, gives "once an hour".
        /// </summary>
        public void UpdateTooltipText(long interval, bool isEnabledExpressSpecialBonus)
        {
            const string everyXHourText = "every {0:0.#} hours";
            const string promoTextFormat = "{0} for the next 7 days!";

            // Dividing by a float keeps the fraction; integer division would turn 5400 into 1 and
            // lose the half hour.
            var intervalInHours = interval / 3600f;
            // The invariant culture keeps a dot as the decimal separator whatever the device
            // locale is. The format "0.#" shows at most one decimal.
            var everyXHour = intervalInHours > 1 ? string.Format(CultureInfo.InvariantCulture, everyXHourText, intervalInHours) : "once an hour";
            _text_hyper_power_red.TextRenderer.Text = string.Format(promoTextFormat, everyXHour);
            _text_mega_bonus_hyper_power_red.TextRenderer.Text = everyXHour + "!";
            _text_express_bonus.TextRenderer.Text = everyXHour + "!";
            _text_express_bonus_hyper_power_red.TextRenderer.Text = everyXHour + "!";
        }

        public void ShowBadge()
        {
            // An empty badge state means there is nothing to show, so the badge stays hidden.
            if (_currentState == States.Empty)
            {
                return;
            }

            // Sends the show event only from the hidden or default state, so repeated calls while
            // the badge is already shown do not restart it.
            if (_showingBadge.IsInState("hideBadge") || _showingBadge.IsInState(States.Default))
            {
                ShowingBadge_ShowBadge();
            }
        }

        public void HideBadge()
        {
            if (_showingBadge.IsInState("showBadge"))
            {
                ShowingBadge_HideBadge();
            }
            // Hiding the badge also closes an open tooltip, so the tooltip is not left on screen
            // without its badge.
            if (_specialBonusToolltip.IsInState(States.Show))
            {
                SpecialBonusToolltip_Hide();
            }
        }

        public void UpdatePromotionButtonState(string state)
        {
            _currentState = state;
            // The state name itself is the event, so it should be one of the badge names in
            // States, for example "hyper_power_red".
            _statesOfBadge.PostStateMachineEvent(_currentState);
        }

        public void SetExpressBonusTime(TimeSpan leftTime)
        {
            // Hours come from TotalHours, so spans longer than a day keep counting up. For
            // example, 26 h 5 min 3 s shows "26:05:03"; the cast drops any fraction of an hour.
            _expressBonusTimer.TextRenderer.Text = $"{(long)leftTime.TotalHours:00}:{leftTime:mm\\:ss}";
        }

        public void SetMegaBonusTime(TimeSpan leftTime)
        {
            _megaBonusTimer.TextRenderer.Text = $"{(long)leftTime.TotalHours:00}:{leftTime:mm\\:ss}";
        }

        public event Action<string> PromotionButtonClicked;

        /// <summary>
        /// Event names that must match the states in the scene's state machines. Default, ShowBadge
        /// and HideBadge go to the badge holder, and Up goes to the button. Show, Hide and Empty go
        /// to the tooltip. The bonus names go to the badge and tooltip contents, and the last two
        /// go to the tooltip contents only.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string ShowBadge = "showBadge";
            public const string HideBadge = "hideBadge";

            public const string Up = "up";

            public const string Empty = "empty";
            public const string HyperPowerRed = "hyper_power_red";
            public const string ExpressBonus = "express_bonus";
            public const string MegaBonus = "mega_bonus";
            public const string ExpressBonusHyperPowerRed = "express_bonus_hyper_power_red";
            public const string MegaBonusHyperPowerRed = "mega_bonus_hyper_power_red";

            public const string Show = "show";
            public const string Hide = "hide";

            public const string InfinityExpressBonus = "infinity_express_bonus";
            public const string MegaBonusTimer = "mega_bonus_timer";
        }

        /// <summary>
        /// Each of the following wrappers sends one fixed event to one node's state machine and
        /// checks nothing first.
        /// </summary>
        public void ShowingBadge_Default()
        {
            _showingBadge.StateMachine.SendEvent(States.Default);
        }

        public void ShowingBadge_ShowBadge()
        {
            _showingBadge.StateMachine.SendEvent(States.ShowBadge);
        }

        public void ShowingBadge_HideBadge()
        {
            _showingBadge.StateMachine.SendEvent(States.HideBadge);
        }

        public void SpecialBonusPromotionBtn_Up()
        {
            _specialBonusPromotionBtn.StateMachine.SendEvent(States.Up);
        }

        public void StatesOfBadge_Empty()
        {
            _statesOfBadge.StateMachine.SendEvent(States.Empty);
        }

        public void StatesOfBadge_HyperPowerRed()
        {
            _statesOfBadge.StateMachine.SendEvent(States.HyperPowerRed);
        }

        public void StatesOfBadge_ExpressBonus()
        {
            _statesOfBadge.StateMachine.SendEvent(States.ExpressBonus);
        }

        public void StatesOfBadge_MegaBonus()
        {
            _statesOfBadge.StateMachine.SendEvent(States.MegaBonus);
        }

        public void StatesOfBadge_ExpressBonusHyperPowerRed()
        {
            _statesOfBadge.StateMachine.SendEvent(States.ExpressBonusHyperPowerRed);
        }

        public void StatesOfBadge_MegaBonusHyperPowerRed()
        {
            _statesOfBadge.StateMachine.SendEvent(States.MegaBonusHyperPowerRed);
        }

        public void SpecialBonusToolltip_Empty()
        {
            _specialBonusToolltip.StateMachine.SendEvent(States.Empty);
        }

        public void SpecialBonusToolltip_Show()
        {
            _specialBonusToolltip.StateMachine.SendEvent(States.Show);
        }

        public void SpecialBonusToolltip_Hide()
        {
            _specialBonusToolltip.StateMachine.SendEvent(States.Hide);
        }

        public void StatesOfTooltips_HyperPowerRed()
        {
            _statesOfTooltips.StateMachine.SendEvent(States.HyperPowerRed);
        }

        public void StatesOfTooltips_ExpressBonus()
        {
            _statesOfTooltips.StateMachine.SendEvent(States.ExpressBonus);
        }

        public void StatesOfTooltips_MegaBonus()
        {
            _statesOfTooltips.StateMachine.SendEvent(States.MegaBonus);
        }

        public void StatesOfTooltips_ExpressBonusHyperPowerRed()
        {
            _statesOfTooltips.StateMachine.SendEvent(States.ExpressBonusHyperPowerRed);
        }

        public void StatesOfTooltips_MegaBonusHyperPowerRed()
        {
            _statesOfTooltips.StateMachine.SendEvent(States.MegaBonusHyperPowerRed);
        }

        public void StatesOfTooltips_InfinityExpressBonus()
        {
            _statesOfTooltips.StateMachine.SendEvent(States.InfinityExpressBonus);
        }

        public void StatesOfTooltips_MegaBonusTimer()
        {
            _statesOfTooltips.StateMachine.SendEvent(States.MegaBonusTimer);
        }

        /// <summary>
        /// The order matters: each lookup searches under a node found by an earlier line, for
        /// example the button under the badge holder.
        /// </summary>
        protected override void InitializeComponents()
        {
            _showingBadge = _sceneObject.FindById<ControlNode>("showingBadge");
            _specialBonusToolltip = _sceneObject.FindById<ControlNode>("SpecialBonusToolltip");
            _specialBonusPromotionBtn = _showingBadge.FindById<ButtonNode>("SpecialBonusPromotionBtn");
            _statesOfTooltips = _specialBonusToolltip.FindById<ControlNode>("StatesOfTooltips");
            _statesOfBadge = _specialBonusPromotionBtn.FindById<ControlNode>("StatesOfBadge");
            _text_hyper_power_red = _statesOfTooltips.FindById<BitmapTextNode>("text_hyper_power_red");
            _text_express_bonus = _statesOfTooltips.FindById<BitmapTextNode>("text_express_bonus");
            _text_express_bonus_hyper_power_red = _statesOfTooltips.FindById<BitmapTextNode>("text_express_bonus_hyper_power_red");
            _text_mega_bonus_hyper_power_red = _statesOfTooltips.FindById<BitmapTextNode>("text_mega_bonus_hyper_power_red");
            _expressBonusTimer = _statesOfTooltips.FindById<BitmapTextNode>("ExpressBonusTimer");
            _megaBonusTimer = _statesOfTooltips.FindById<BitmapTextNode>("MegaBonusTimer");
            base.InitializeComponents();
        }
    }
}
