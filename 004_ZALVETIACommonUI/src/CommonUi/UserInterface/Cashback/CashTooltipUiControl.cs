/*
 * Drives a cashback tooltip loaded from a scene resource. It finds the tooltip, its cash panel and
 * its content panel in the scene tree, writes shortened coin amounts into two text nodes, and
 * swaps a chest icon into a holder. It moves the three panels between visual states by sending
 * named events to each node's state machine. SetTooltipContent picks the cash and content states
 * from the cashback type, while Tooltip_Show, Tooltip_Hide and Tooltip_Default drive the outer
 * tooltip. All of these use fields that InitializeComponents assigns, so calling them before it
 * throws a null reference.
 */
namespace ZALVETIA.Common.UI.UserInterface.Cashback
{
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.API.Model.Cashback;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Slots.Common.Utils;

    [SceneResource("Cashback/Teaser/cashTooltip.object", AsyncStates.TextureLoading)]
    public class CashTooltipUiControl : CashbackTooltipControlBase
    {
        /// <summary>
        /// Event names sent to the state machines: _tooltip takes Default, Show and Hide;
        /// _tooltipCash takes Regular and the two Leprechaun states; _tooltipContent takes PayBack,
        /// MaxWin and XlWins. Renaming a value changes which event is sent.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Regular = "regular";
            public const string LeprechaunRegular = "leprechaun_regular";
            public const string LeprechaunChests = "leprechaun_chests";
            public const string PayBack = "pay_back";
            public const string MaxWin = "max_win";
            public const string XlWins = "xl_wins";
        }

        /// <summary>
        /// Standard .NET custom format: at least one integer digit and at most two decimals, so
        /// trailing zeros after the point are dropped.
        /// </summary>
        private const string CoinsFormat = "#0.##";
        /// <summary>
        /// Passed as the first digit argument to ToShortenedString, and the second argument is
        /// derived from it as 3 - 2 = 1.
        /// </summary>
        private const int DigitsAmount = 3;

        protected ControlNode _tooltip;
        protected ControlNode _tooltipCash;
        protected ControlNode _tooltipContent;

        protected BitmapTextNode _cashbackValue;
        protected BitmapTextNode _valueRemaining;

        protected ContainerNode _chestHolder;

        public CashTooltipUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        #region [ndoc] UiControl Life-Cicle Stages

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Hands the outer tooltip node and the Show event name to the base helper, so _tooltip
            // must already be set by InitializeComponents at this point.
            SubscribeTooltipAnimations(_tooltip, States.Show);
        }

        #endregion [/ndoc]

        #region [ndoc] API

        public void SetBalance(long balance)
        {
            // Uses the same digit arguments, format and round-down mode as SetTooltipInfo, so both
            // amounts are shortened the same way.
            _cashbackValue.TextRenderer.Text = balance.ToShortenedString(
                DigitsAmount,
                DigitsAmount - 2,
                CoinsFormat,
                TypeExtensions.RoundingMode.RoundDown);
        }

        public void SetTooltipInfo(long remaining)
        {
            // A zero or negative remaining amount leaves the text as it was, so an earlier value
            // stays on screen rather than being cleared.
            if (remaining <= 0)
            {
                return;
            }

            _valueRemaining.TextRenderer.Text = remaining.ToShortenedString(DigitsAmount, DigitsAmount - 2, CoinsFormat, TypeExtensions.RoundingMode.RoundDown);
        }

        public void SetChestIcon(LayoutElementUiControlBase icon)
        {
            // Clearing first makes this a replacement: calling it twice leaves only the second
            // icon in the holder.
            _chestHolder.RemoveAllChildren();
            _chestHolder.AddChild(icon);
        }

        public void Hide()
        {
            // _isTooltipVisible comes from the base class. When it is false, the tooltip goes
            // straight to Default instead of playing Hide.
            if (_isTooltipVisible)
            {
                Tooltip_Hide();
            }
            else
            {
                Tooltip_Default();
            }
        }

        public void SetTooltipContent(CashbackType type, bool hasChest)
        {
            // Each branch sets the cash state before the content state. Identify changes nothing.
            // Leprechaun sets only the cash panel and leaves the content panel in whatever state
            // it had. Any value not listed falls through with no effect.
            switch (type)
            {
                case CashbackType.Identify:
                    break;

                case CashbackType.PayBack:
                    TooltipCash_Regular();
                    TooltipContent_PayBack();
                    break;

                case CashbackType.MaxWin:
                    TooltipCash_Regular();
                    TooltipContent_MaxWin();
                    break;

                case CashbackType.XLWins:
                    TooltipCash_Regular();
                    TooltipContent_XlWins();
                    break;

                case CashbackType.Leprechaun:
                    // Example: Leprechaun with hasChest true sends leprechaun_chests, and with
                    // hasChest false sends leprechaun_regular.
                    if (hasChest)
                    {
                        TooltipCash_LeprechaunChests();
                    }
                    else
                    {
                        TooltipCash_LeprechaunRegular();
                    }

                    break;
            }
        }

        public void Tooltip_Default()
        {
            _tooltip.StateMachine.SendEvent(States.Default);
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent(States.Show);
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent(States.Hide);
        }

        public void TooltipCash_Regular()
        {
            _tooltipCash.StateMachine.SendEvent(States.Regular);
        }

        public void TooltipCash_LeprechaunRegular()
        {
            _tooltipCash.StateMachine.SendEvent(States.LeprechaunRegular);
        }

        public void TooltipCash_LeprechaunChests()
        {
            _tooltipCash.StateMachine.SendEvent(States.LeprechaunChests);
        }

        public void TooltipContent_PayBack()
        {
            _tooltipContent.StateMachine.SendEvent(States.PayBack);
        }

        public void TooltipContent_MaxWin()
        {
            _tooltipContent.StateMachine.SendEvent(States.MaxWin);
        }

        public void TooltipContent_XlWins()
        {
            _tooltipContent.StateMachine.SendEvent(States.XlWins);
        }

        #endregion [/ndoc]

        protected override void InitializeComponents()
        {
            // Each lookup searches under a node found earlier, so this order matters. _tooltipCash
            // needs _tooltip, and the two text nodes, the chest holder and _tooltipContent are all
            // searched under _tooltipCash.
            _tooltip = _sceneObject.FindById<ControlNode>("tooltip");
            _tooltipCash = _tooltip.FindById<ControlNode>("tooltipCash");
            _tooltipContent = _tooltipCash.FindById<ControlNode>("tooltipContent");

            _cashbackValue = _tooltipCash.FindById<BitmapTextNode>("cashbackValue");
            _valueRemaining = _tooltipCash.FindById<BitmapTextNode>("valueRemaining");

            _chestHolder = _tooltipCash.FindById<ContainerNode>("chestHolder");

            // Called after the fields are assigned, so anything the base does during
            // initialization sees them set.
            base.InitializeComponents();
        }
    }
}
