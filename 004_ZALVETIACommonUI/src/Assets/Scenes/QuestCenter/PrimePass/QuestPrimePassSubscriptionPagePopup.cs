/*
 * Runs a subscription payment page popup whose result type is PrimePassPaymentOption.
 * InitializeComponents resolves nodes under the popup control. OnInitialize then wires the default
 * click handlers and builds HoldersMap. Callers fill in prices, the ribbon, the trial text and the
 * tooltip holders through the public methods and properties. The public events add and remove
 * handlers directly on the button nodes. Closing with a choice first awaits the popup's "hide"
 * event and only then calls Close with that option.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Core;
using Monosyne.Core;
using Monosyne.Core.Resource;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Monads;
using Monosyne.Renderers;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Won;
using Slots.Common.Scene.Resources;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.PrimePass
{
    [SceneResource("PrimePass/PaymentPage/scene.object")]
    public class QuestPrimePassSubscriptionPagePopup : PopupV3Layout<PrimePassPaymentOption>,
      IOddsHolderUiControl
    {
        #region Scene components

        #region Declaration of scene components

        /// <summary>
        /// Null until OnInitialize, which maps the keys "titleWeekly" and "titleMonthly" to the two
        /// title holders.
        /// </summary>
        public Dictionary<string, ContainerNode> HoldersMap;
        protected ControlNode _popup;
        protected ContainerNode _bonus2;
        protected ControlNode _lock;
        protected VideoSpriteNode _woosh;
        protected ControlNode _monthlyCTA;
        protected ButtonNode _seeBenefitsMonthlyBtn;
        protected RenderStatesNode _titleMonthlyHolder;
        protected RenderStatesNode _freeTrialText;
        protected ButtonNode _weeklyBtn;
        protected ButtonNode _seeBenefitsWeeklyBtn;
        protected RenderStatesNode _titleWeeklyHolder;
        protected RenderStatesNode _weeklyBtnTooltipHolder;
        protected ControlNode _blueRibbon;
        protected LinearLayoutGroupNode _benefitsMonthlyTooltipHolder;
        protected ButtonNode _primePassPrizeChangesBtn;
        protected ButtonNode _exitBtn;
        protected LinearLayoutGroupNode _benefitsWeeklyTooltipHolder;
        protected RenderStatesNode _oddsDisclosureHolder;
        protected ButtonNode _monthlyBtn;
        protected BitmapTextNode _weeklyText;
        protected BitmapTextNode _freeTrialTexttxt;
        protected BitmapTextNode _blueRibbontxt;
        protected BitmapTextNode _monthlyText;

        #endregion

        /// <summary>
        /// No delegate is stored here: subscribing attaches straight to the button's Clicked, so
        /// the button field must already be set or the add throws a NullReferenceException.
        /// </summary>
        public event Action WeeklyBtnClicked
        {
            add => _weeklyBtn.Clicked += value;
            remove => _weeklyBtn.Clicked -= value;
        }

        public event Action MonthlyBtnClicked
        {
            add => _monthlyBtn.Clicked += value;
            remove => _monthlyBtn.Clicked -= value;
        }

        public event Action ExitBtnClicked
        {
            add => _exitBtn.Clicked += value;
            remove => _exitBtn.Clicked -= value;
        }

        public event Action BenefitsWeeklyBtnClicked
        {
            add => _seeBenefitsWeeklyBtn.Clicked += value;
            remove => _seeBenefitsWeeklyBtn.Clicked -= value;
        }

        public event Action BenefitsMonthlyBtnClicked
        {
            add => _seeBenefitsMonthlyBtn.Clicked += value;
            remove => _seeBenefitsMonthlyBtn.Clicked -= value;
        }

        public event Action PaymentTermClick
        {
            add => _primePassPrizeChangesBtn.Clicked += value;
            remove => _primePassPrizeChangesBtn.Clicked -= value;
        }

        /// <summary>
        /// Several nodes share event names such as "static", "anim" and "up"; each name is sent
        /// only to its own node's machine.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Empty = "empty";

            public const string Static = "static";
            public const string Anim = "anim";


            public const string Up = "up";
            public const string Disable = "disable";
            public const string UpDis = "up_dis";

            public const string Default = "default";
            public const string Ribbon = "ribbon";
        }

        #region Scene components state machine API

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent("show");
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent("hide");
        }

        public void Popup_Empty()
        {
            _popup.StateMachine.SendEvent("empty");
        }

        public void Lock_Static()
        {
            _lock.StateMachine.SendEvent("static");
        }

        public void Lock_Anim()
        {
            _lock.StateMachine.SendEvent("anim");
        }

        public void MonthlyCTA_Static()
        {
            _monthlyCTA.StateMachine.SendEvent("static");
        }

        public void MonthlyCTA_Anim()
        {
            _monthlyCTA.StateMachine.SendEvent("anim");
        }

        public void MonthlyBtn_Up()
        {
            _monthlyBtn.StateMachine.SendEvent("up");
        }

        public void SeeBenefitsMonthlyBtn_Up()
        {
            _seeBenefitsMonthlyBtn.StateMachine.SendEvent("up");
        }

        public void SeeBenefitsMonthlyBtn_Disable()
        {
            _seeBenefitsMonthlyBtn.StateMachine.SendEvent("disable");
        }

        public void WeeklyBtn_Up()
        {
            _weeklyBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Sends "up_dis" rather than "disable"; the weekly button is the only node that uses this
        /// event.
        /// </summary>
        public void WeeklyBtn_UpDis()
        {
            _weeklyBtn.StateMachine.SendEvent("up_dis");
        }

        public void SeeBenefitsWeeklyBtn_Up()
        {
            _seeBenefitsWeeklyBtn.StateMachine.SendEvent("up");
        }

        public void SeeBenefitsWeeklyBtn_Disable()
        {
            _seeBenefitsWeeklyBtn.StateMachine.SendEvent("disable");
        }

        public void BlueRibbon_Default()
        {
            _blueRibbon.StateMachine.SendEvent("default");
        }

        public void BlueRibbon_Ribbon()
        {
            _blueRibbon.StateMachine.SendEvent("ribbon");
        }

        public void PrimePassPrizeChangesBtn_Up()
        {
            _primePassPrizeChangesBtn.StateMachine.SendEvent("up");
        }

        public void ExitBtn_Up()
        {
            _exitBtn.StateMachine.SendEvent("up");
        }

        #endregion

        #region Initialization of scene components

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _bonus2 = _popup.FindById<ContainerNode>("bonus2");
            _lock = _popup.FindById<ControlNode>("lock");
            _woosh = _popup.FindById<VideoSpriteNode>("woosh");
            _monthlyCTA = _popup.FindById<ControlNode>("monthlyCTA");
            _seeBenefitsMonthlyBtn = _popup.FindById<ButtonNode>("seeBenefitsMonthlyBtn");
            _titleMonthlyHolder = _popup.FindById<RenderStatesNode>("titleMonthlyHolder");
            _freeTrialText = _popup.FindById<RenderStatesNode>("freeTrialText");
            _weeklyBtn = _popup.FindById<ButtonNode>("weeklyBtn");
            _seeBenefitsWeeklyBtn = _popup.FindById<ButtonNode>("seeBenefitsWeeklyBtn");
            _titleWeeklyHolder = _popup.FindById<RenderStatesNode>("titleWeeklyHolder");
            _weeklyBtnTooltipHolder = _popup.FindById<RenderStatesNode>("weeklyBtnTooltipHolder");
            _blueRibbon = _popup.FindById<ControlNode>("blueRibbon");
            _benefitsMonthlyTooltipHolder = _popup.FindById<LinearLayoutGroupNode>("benefitsMonthlyTooltipHolder");
            _primePassPrizeChangesBtn = _popup.FindById<ButtonNode>("primePassPrizeChangesBtn");
            _exitBtn = _popup.FindById<ButtonNode>("exitBtn");
            _benefitsWeeklyTooltipHolder = _popup.FindById<LinearLayoutGroupNode>("benefitsWeeklyTooltipHolder");
            _oddsDisclosureHolder = _popup.FindById<RenderStatesNode>("OddsDisclosureHolder");
            // The nodes from monthlyBtn onward are searched under already-resolved parents, with
            // monthlyBtn under _monthlyCTA and the text nodes under their button or holder, so
            // each parent must be assigned before its children.
            _monthlyBtn = _monthlyCTA.FindById<ButtonNode>("monthlyBtn");
            _weeklyText = _weeklyBtn.FindById<BitmapTextNode>("weeklyText");
            _freeTrialTexttxt = _freeTrialText.FindById<BitmapTextNode>("txt");
            _blueRibbontxt = _blueRibbon.FindById<BitmapTextNode>("txt");
            _monthlyText = _monthlyBtn.FindById<BitmapTextNode>("monthlyText");
            base.InitializeComponents();
        }

        #endregion

        #endregion

        /// <summary>
        /// These getters expose holders for callers to fill with tooltip or disclosure content;
        /// OddsDisclosureHolder is the one IOddsHolderUiControl requires.
        /// </summary>
        public ContainerNode WeeklyPaymentToolTipHolder => _weeklyBtnTooltipHolder;

        public LinearLayoutGroupNode WeeklyBenefitToolTipHolder => _benefitsWeeklyTooltipHolder;

        public LinearLayoutGroupNode MonthlyBenefitToolTipHolder => _benefitsMonthlyTooltipHolder;

        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;


        public QuestPrimePassSubscriptionPagePopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Null, empty or whitespace text switches to the "default" state and leaves the old label
        /// unchanged; otherwise the label is set before "ribbon" is sent, so the ribbon appears
        /// with the new text.
        /// </summary>
        public void BlueRibbonText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                BlueRibbon_Default();
                return;
            }
            _blueRibbontxt.TextLineRenderer.Text = text;
            BlueRibbon_Ribbon();
        }

        public void DisableBlueRibbon()
        {
            BlueRibbon_Default();
        }

        /// <summary>
        /// Closes with PrimePassPaymentOption.None, the same result the exit button's default
        /// handler produces.
        /// </summary>
        public Task CloseWithoutActionAsync()
        {
            return CloseWithActionAsync(PrimePassPaymentOption.None);
        }

        /// <summary>
        /// Awaits the Task from posting "hide" with no cancellation, so Close runs only after that
        /// Task completes; a caller that does not await still gets Close later.
        /// </summary>
        public async Task CloseWithActionAsync(PrimePassPaymentOption action)
        {
            await _popup.PostStateMachineEventAsync("hide", CancellationToken.None);
            Close(action);
        }

        /// <summary>
        /// Runs the base initialization before the default handlers are subscribed; HoldersMap is
        /// created here and replaces any earlier map.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            SetDefaultEvent();
            HoldersMap = new Dictionary<string, ContainerNode>
            {
                {"titleWeekly", _titleWeeklyHolder},
                {"titleMonthly", _titleMonthlyHolder}
            };
        }

        void SetDefaultEvent()
        {
            // Async lambdas bound to Action run as async void, so the click returns at the first
            // await while the hide plays. The lambdas are stored nowhere and stay attached. The
            // weekly, benefits and prize-changes buttons get no default handler.
            ExitBtnClicked += async () => { await CloseWithoutActionAsync(); };
            MonthlyBtnClicked += async () => { await CloseWithActionAsync(PrimePassPaymentOption.Subscription); };
        }

        /// <summary>
        /// Both prices are formatted with ToCommaSeparatedStringWithFractional; no currency sign is
        /// added here.
        /// </summary>
        public void SetPrice(double weeklyCost, double monthlyCost)
        {
            _weeklyText.TextLineRenderer.Text = weeklyCost.ToCommaSeparatedStringWithFractional();
            _monthlyText.TextLineRenderer.Text = monthlyCost.ToCommaSeparatedStringWithFractional();
        }

        /// <summary>
        /// Disables both weekly controls together, sending "up_dis" to the buy button and "disable"
        /// to its benefits button; existing click subscriptions are left as they are.
        /// </summary>
        public void DisableWeeklyButton()
        {
            WeeklyBtn_UpDis();
            SeeBenefitsWeeklyBtn_Disable();
        }

        /// <summary>
        /// Zero or negative days return early and keep the old text. Otherwise days uses the
        /// default double format: 7 gives "7 DAYS FREE TRIAL", and 3.5 gives "3.5 DAYS FREE TRIAL"
        /// under a culture that uses a dot.
        /// </summary>
        public void SetFreeTrialText(double days)
        {
            if (days <= 0)
            {
                return;
            }

            _freeTrialTexttxt.TextRenderer.Text = $"{days} DAYS FREE TRIAL";
        }
    }
}
