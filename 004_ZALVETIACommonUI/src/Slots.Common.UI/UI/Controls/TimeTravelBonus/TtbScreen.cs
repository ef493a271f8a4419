/*
 * Drives the time-travel bonus popup, a scene-backed layout whose nodes are looked up by id; the
 * owner moves it through phases by calling its state methods, and it reports user actions back
 * through its events. Initialize wires the child controls, button handlers and a countdown, and
 * builds index-ordered lists of TV, hologram and date slots that later population code addresses
 * by number. InitialState and AfterBuyState pick the time machine state from the info response,
 * SpinStateInit fills the reels with random images and dates, SpinStateAfterCollect reveals the
 * won event, and the collect methods fill and close the reward popup. Several phases end by
 * raising the next event (CollectTodayEvent, CollectShowing, Starting), so subscribers can advance
 * the sequence. Visual changes go through named state machine events on scene nodes, sent by the
 * generated methods at the end.
 */
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.Model.Extensions;
using ZALVETIA.Common.Model.TimeTravelBonus;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.API.Model.TimeTravelBonus;
using Slots.Common.FeatureChecker;
using Slots.Common.Helpers;
using Slots.Common.Images;
using Slots.Common.Payments.Model;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Slots.Common.API.Model.TimeTravelBonus.TtbSequenceItemType;
using static Slots.Common.API.Model.TimeTravelBonus.TtbSpinType;
using static ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.TtbHelper;
using Monosyne.Ext.Utils;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Components;
using static Monosyne.Fsm.BaseStateExtension;
namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus
{
    /// <summary>
    /// The layout is built from the scene description named in the attribute. InitializeComponents
    /// resolves every node field by its id in that scene, and the rest of the class reaches the
    /// scene only through those fields; IDisposableExt.IsDisposed just forwards to the base popup.
    /// </summary>
    [SceneResource("TimeTravelBonus/TtbBonus/scene.object", AsyncStates.SingleSceneDescription)]
    public class TtbScreen : PopupV3Layout<Unit>, ITtbScreen, IDisposableExt
    {
        /// <summary>
        /// State and event names used by the scene's state machines. The Fsm methods at the end of
        /// the class pass the same strings as literals rather than these constants, so a renamed
        /// state has to be changed in both places.
        /// </summary>
        public static class States
        {
            public const string TimerInit = "timer_init";
            public const string Timer = "timer";
            public const string CapsuleEmpty = "capsule_empty";
            public const string CapsuleFillInit = "capsule_fill_init";
            public const string CapsuleFill = "capsule_fill";
            public const string CapsuleStartInit = "capsule_start_init";
            public const string CapsuleStart = "capsule_start";
            public const string CapsuleOpen = "capsule_open";
            public const string CapsuleLoop = "capsule_loop";
            public const string CapsuleEnd = "capsule_end";
            public const string CapsuleHistoryUp = "capsule_history_up";
            public const string BeforeCollect = "before_collect";
            public const string BoostOff = "boostOff";
            public const string BoostOn = "boostOn";
            public const string Default = "default";
            public const string Photo = "photo";
            public const string BrightLightsCity = "bright_lights_city";
            public const string EarlyDays = "early_days";
            public const string RisingStars = "rising_stars";
            public const string VivaLasVegas = "viva_las_vegas";
            public const string VirtualHighlights = "virtual_highlights";
            public const string Wild = "wild";
            public const string SequenceMultiplayer = "sequenceMultiplayer";
            public const string N2ofAKind = "2ofAKind";
            public const string N3ofAKind = "3ofAKind";
            public const string N4ofAKind = "4ofAKind";
            public const string N5ofAKind = "5ofAKind";
            public const string N5Wilds = "5Wilds";
            public const string Up = "up";
            public const string UsualCollect = "usualCollect";
            public const string BoostedCollect = "boostedCollect";
            public const string NotBoostedCollect = "notBoostedCollect";
            public const string TransitionCollect = "transitionCollect";
            public const string StandTransition = "standTransition";
            public const string StartTransition = "startTransition";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string LegacyBonus = "LegacyBonus";
            public const string BoostedBonus = "BoostedBonus";
            public const string LegacyMadness = "legacy_madness";
            public const string BoostedMadness = "boosted_madness";
            public const string N1Wreath = "1_wreath";
            public const string N2Wreath = "2_wreath";
            public const string N3Wreath = "3_wreath";
            public const string N4Wreath = "4_wreath";
        }

        /// <summary>
        /// Outward notifications raised by button handlers and phase methods; nothing inside the
        /// class subscribes to them. SpinClicked is raised by both the start and the fill buttons,
        /// while FillClicked comes only from the history control.
        /// </summary>
        public event Action SpinClicked;
        public event Action ResetTimerClicked;
        public event Action RespinClicked;
        public event Action FillClicked;
        public event Action CollectTodayEvent;
        public event Action CollectShowing;
        public event Action CollectClicked;
        public event Action GalleryOpen;
        public event Action Starting;
        public event Action PaytableOpen;
        public event Action OpenVideoTutorial;
        public event Action Cancelled;
        public event Action Disposing;

        /// <summary>
        /// Benefits of the most recent collect, stored by CollectShowStateInternal;
        /// UpdateBenefitValues returns without doing anything while this is still null.
        /// </summary>
        List<TtbBenefit> _lastBenefits;

        /// <summary>
        /// Length in milliseconds of the count-up from a base benefit value to its boosted value.
        /// </summary>
        private const int AnimationDuration = 1000;
        private LoadImageHelper _loadImageHelper;
        private Countdown _timerCountdown;
        /// <summary>
        /// Time of the next free bonus in UTC, set by InitialState. While it is null, the countdown
        /// reports zero remaining time and never raises Starting.
        /// </summary>
        private DateTime? _nextBonusDate;

        /// <summary>
        /// Source for the placeholder dates drawn by GetRandomDate.
        /// </summary>
        private readonly Random _randomForDate = new Random();
        /// <summary>
        /// Holds the slot lists filled in Initialize. The list position equals the slot number, so
        /// PopulateDateId, PopulateHologramItem and LoadImageInTvItem index into them directly.
        /// </summary>
        private readonly TtbScreenObjects _uiControls = new TtbScreenObjects();

        /// <summary>
        /// Payment writers passed to Initialize. Both get PaymentPageUserAction(false) when the
        /// screen is cancelled, and the fill writer also gets it when SpinStateInit runs.
        /// </summary>
        private ITtbPaymentsWriter _fillPaymentsWriter;
        private ITtbPaymentsWriter _respinPaymentsWriter;
        /// <summary>
        /// Child controls created by Initialize and added under ChildContainer; most state methods
        /// hand part of their work to the history control.
        /// </summary>
        private TtbHistoryUiControl _history;
        private TtbPaytableUiControl _paytable;

        private readonly SlotsGame _game;



        /// <summary>
        /// Kept for later creation of controls: the placeholders for TV and hologram images, and
        /// the group-completed popup shown through the view context.
        /// </summary>
        private IUiControlFactory _controlFactory;
        private IViewContext _viewContext;

        /// <summary>
        /// Scene nodes assigned by InitializeComponents. The IReadOnlyCollection fields come from
        /// FindAllById and can hold several nodes sharing one id; each of those nodes receives the
        /// same text or image.
        /// </summary>
        protected ControlNode _timeMachine;
        protected ButtonNode _mainCloseBtn;
        protected ControlNode _childContainer;
        protected RenderStatesNode _backgroundContainer;
        protected RenderStatesNode _collect_pop_up;
        protected BitmapTextNode _timerTxtHours;
        protected BitmapTextNode _timerTxtMinute;
        protected BitmapTextNode _timerTxtSeconds;
        protected ContainerNode _dots0;
        protected ContainerNode _dots1;
        protected ButtonNode _respinButton;
        protected BitmapTextNode _dimePrice;
        protected BitmapTextNode _price;
        protected ControlNode _legacyBonusBadge;
        protected RenderStatesNode _benefitsTooltipHolder;
        protected ControlNode _legacyMadnessBadge;
        protected ColorCorrectionNode _tV;
        protected ColorCorrectionNode _winInfo;
        protected ButtonNode _fillButton;
        protected ButtonNode _startButton;
        protected ButtonNode _tutorialButton;
        protected BitmapTextNode _month9;
        protected BitmapTextNode _month10;
        protected BitmapTextNode _month11;
        protected BitmapTextNode _month12;
        protected BitmapTextNode _month13;
        protected BitmapTextNode _month14;
        protected BitmapTextNode _days9;
        protected BitmapTextNode _days10;
        protected BitmapTextNode _days11;
        protected BitmapTextNode _days12;
        protected BitmapTextNode _days13;
        protected BitmapTextNode _days14;
        protected BitmapTextNode _years9;
        protected BitmapTextNode _years10;
        protected BitmapTextNode _years11;
        protected BitmapTextNode _years12;
        protected BitmapTextNode _years13;
        protected BitmapTextNode _years14;
        protected ContainerNode _reelsContainer;
        protected ControlNode _groupEventContainer;
        protected IReadOnlyCollection<ContainerNode> _timeMachinetest;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth0;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth1;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth2;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays0;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays1;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays2;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears0;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears1;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears2;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth3;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth4;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth5;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth6;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth7;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinemonth8;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays3;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays4;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays5;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays6;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays7;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachinedays8;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears3;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears4;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears5;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears6;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears7;
        protected IReadOnlyCollection<BitmapTextNode> _timeMachineyears8;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon8;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon0;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon7;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon1;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon6;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon2;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon3;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon5;
        protected IReadOnlyCollection<ColorCorrectionNode> _timeMachineicon4;
        protected ControlNode _boostAnimCollect;
        protected ControlNode _photoIcon;
        protected BitmapTextNode _revardAmount;
        protected BitmapTextNode _title;
        protected MultilineBitmapTextNode _description;
        protected ControlNode _xOfAKindStatesContainer;
        protected BitmapTextNode _bonusAmount;
        protected BitmapTextNode _friendsBenefitAmount;
        protected BitmapTextNode _tierBenefitAmount;
        protected BitmapTextNode _dayStreakAmount;
        protected ButtonNode _collectButton;
        protected ContainerNode _boostCollectHolder;
        protected ControlNode _badgeAnimStates;
        protected ContainerNode _areYouSureTooltipHolder;
        protected ControlNode _legacyBonusContainer;
        protected ControlNode _legacyMadnessContainer;
        protected ContainerNode _tvContainer;
        protected BitmapTextNode _totalReward;
        protected ControlNode _wreaths;
        protected ContainerNode _tVEvent_13;
        protected ContainerNode _tVEvent_12;
        protected ContainerNode _tVEvent_11;
        protected ContainerNode _tVEvent_10;
        protected ContainerNode _tVEvent_9;
        protected ContainerNode _tVEvent_8;
        protected ContainerNode _tVEvent_7;
        protected ContainerNode _tVEvent_6;
        protected ContainerNode _tVEvent_5;
        protected ContainerNode _tVEvent_4;
        protected ContainerNode _tVEvent_3;
        protected ContainerNode _tVEvent_2;
        protected ContainerNode _tVEvent_1;
        protected ContainerNode _tVEvent_0;
        protected ControlNode _groupCollectContainer;
        protected ContainerNode _photoIconTVEvent_9;
        protected ControlNode _buttonStatesContainer;
        protected ContainerNode _boostHookHolder;
        protected ContainerNode _boostModeHolder;
        /// <summary>
        /// Every node with this id under the madness container gets the same multiplier text.
        /// </summary>
        protected IReadOnlyCollection<BitmapTextNode> _legacyMadnessContainerLegacyMadnessMultiplier;

        /// <summary>
        /// Factor applied on top of the background multiplier in the madness badge text; with the
        /// default of 1 the badge shows the background multiplier unchanged.
        /// </summary>
        public int ExternalMultiplier { get; set; } = 1;

        /// <summary>
        /// Spin type last reported by the server, set at the start of InitCapsuleState before any
        /// state is chosen.
        /// </summary>
        public TtbSpinType CurrentState { get; private set; }

        /// <summary>
        /// These holder properties return containers of the collect popup and the time machine as
        /// found by InitializeComponents, and they stay null until those lookups have run.
        /// </summary>
        public ContainerNode BoostModeHolder 
        {
            get
            {
                return _boostModeHolder;
            }
        }

        public ContainerNode BoostAreYouSureHolder
        {
            get
            {
                return _areYouSureTooltipHolder;
            }
        }

        public ContainerNode BoostHookHolder
        {
            get
            {
                return _boostHookHolder;
            }
        }

        public ContainerNode BoostCollectHolder
        {
            get
            {
                return _boostCollectHolder;
            }
        }

        public ContainerNode BenefitsTooltipHolder
        {
            get
            {
                return _benefitsTooltipHolder;
            }
        }

        /// <summary>
        /// Reads from the history control, which exists only after Initialize has created it.
        /// </summary>
        public int LastClickedFillDayIndex => _history.LastClickedFillDayIndex;

        bool IDisposableExt.IsDisposed => base.IsDisposed;

        /// <summary>
        /// Does nothing beyond the base constructor; Initialize still has to run before any state
        /// method is used.
        /// </summary>
        public TtbScreen(ContainerNode root) : base(root)
        {
        }

        /// <summary>
        /// Must run after InitializeComponents, because it reads the node fields that method
        /// assigns. It stores the collaborators, creates the history and paytable controls and
        /// places them under ChildContainer, and routes button and child events to the public
        /// events. It also builds the countdown and fills the slot lists. A second call would add
        /// every handler again and append to the slot lists.
        /// </summary>
        public async Task Initialize(PaymentPageLppcModel fillPaymentPage, LoadImageHelper loadImageHelper, ITtbPaymentsWriter fillPaymentsWriter, ITtbPaymentsWriter respinPaymentsWriter, IFeaturesChecker featuresChecker, IUiControlFactory controlFactory, IViewContext viewContext)
        {
            _viewContext = viewContext;
            _loadImageHelper = loadImageHelper;
            _fillPaymentsWriter = fillPaymentsWriter;
            _respinPaymentsWriter = respinPaymentsWriter;
            _controlFactory = controlFactory;
            // The two controls are awaited one after the other, so both exist before either
            // Initialize call or AddChild below.
            _history = await controlFactory.CreateAndInitializeAsync<TtbHistoryUiControl>();
            _paytable = await controlFactory.CreateAndInitializeAsync<TtbPaytableUiControl>();
            _history.Initialize(_loadImageHelper, fillPaymentPage, fillPaymentsWriter, featuresChecker);
            _paytable.Initialize(_loadImageHelper);
            _childContainer.AddChild(_paytable);
            _childContainer.AddChild(_history);
            // Start and fill both go through PopupOpened, which hides the main close button before
            // SpinClicked is raised.
            _startButton.Clicked += () => PopupOpened(SpinClicked);
            _fillButton.Clicked += () => PopupOpened(SpinClicked);
            _tutorialButton.Clicked += VideoTutorialClicked;

            _history.InfoClicked += () => PaytableOpen?.Invoke();
            _history.GalleryClicked += History_GalleryClicked;

            _collectButton.Clicked += () => CollectClicked?.Invoke();

            _history.FillClicked += () => FillClicked?.Invoke();
            // The close button and OnNavigateBack share OnCancelled; the paytable's Closed event
            // makes the close button visible again.
            _mainCloseBtn.Clicked += OnCancelled;
            _paytable.Closed += PopupClosed;
            // The first delegate gives the time left until _nextBonusDate, or zero when no date is
            // known. The second writes hours, minutes and seconds; the TimeSpan specifiers hh, mm
            // and ss show only those components, so 1 day 2:03:04 left shows 02, 03 and 04 and
            // drops the day. The third raises Starting only when a date is set and has already
            // passed.
            _timerCountdown = new Countdown(
                        () => _nextBonusDate.HasValue ? _nextBonusDate.Value - DateTime.UtcNow : TimeSpan.Zero,
                        t =>
                        {
                            _timerTxtHours.TextRenderer.Text = $"{t:hh}";
                            _timerTxtMinute.TextRenderer.Text = $"{t:mm}";
                            _timerTxtSeconds.TextRenderer.Text = $"{t:ss}";
                        },
                        () =>
                        {
                            if (_nextBonusDate.HasValue && _nextBonusDate.Value <= DateTime.UtcNow)
                            {
                                Starting?.Invoke();
                            }
                        });

            _respinButton.Clicked += () => RespinClicked?.Invoke();

            // FindById returns a single node for slots 9 to 14, while slots 0 to 8 come from
            // FindAllById. Wrapping each single node in a one-item list gives every slot the same
            // collection type.
            Func<BitmapTextNode, IReadOnlyCollection<BitmapTextNode>> nodeToList = x => new List<BitmapTextNode>() { x };
            // Nine hologram slots, index 0 to 8, added in numeric order regardless of the order in
            // which the icon fields are declared.
            _uiControls.HologramItemsList.AddRange(
                new List<IReadOnlyCollection<ColorCorrectionNode>>
                {
                _timeMachineicon0,
                _timeMachineicon1,
                _timeMachineicon2,
                _timeMachineicon3,
                _timeMachineicon4,
                _timeMachineicon5,
                _timeMachineicon6,
                _timeMachineicon7,
                _timeMachineicon8
        });
            // Fourteen TV slots, index 0 to 13. Slot 9 is filled only after a collect, through
            // LoadImageInTvItem(9, ...), and PopulateTv skips it.
            _uiControls.TvEventList.AddRange(
                new List<ContainerNode>
                {
                    _tVEvent_0,
                    _tVEvent_1,
                    _tVEvent_2,
                    _tVEvent_3,
                    _tVEvent_4,
                    _tVEvent_5,
                    _tVEvent_6,
                    _tVEvent_7,
                    _tVEvent_8,
                    _tVEvent_9, // photo
                    _tVEvent_10,
                    _tVEvent_11,
                    _tVEvent_12,
                    _tVEvent_13
                });
            // The day, month and year lists each have fifteen slots, 0 to 14, and must stay in the
            // same order, because PopulateDateId uses one id across all three lists.
            _uiControls.DateDayList.AddRange(new List<IReadOnlyCollection<BitmapTextNode>>()
            {
                _timeMachinedays0,
                _timeMachinedays1,
                _timeMachinedays2,
                _timeMachinedays3,
                _timeMachinedays4,
                _timeMachinedays5,
                _timeMachinedays6,
                _timeMachinedays7,
                _timeMachinedays8,
                nodeToList(_days9),
                nodeToList(_days10),
                nodeToList(_days11),
                nodeToList(_days12),
                nodeToList(_days13),
                nodeToList(_days14)
            });
            _uiControls.DateMonthList.AddRange(new List<IReadOnlyCollection<BitmapTextNode>>()
            {
                _timeMachinemonth0,
                _timeMachinemonth1,
                _timeMachinemonth2,
                _timeMachinemonth3,
                _timeMachinemonth4,
                _timeMachinemonth5,
                _timeMachinemonth6,
                _timeMachinemonth7,
                _timeMachinemonth8,
                nodeToList(_month9),
                nodeToList(_month10),
                nodeToList(_month11),
                nodeToList(_month12),
                nodeToList(_month13),
                nodeToList(_month14),
            });
            _uiControls.DateYearList.AddRange(new List<IReadOnlyCollection<BitmapTextNode>>()
            {
                _timeMachineyears0,
                _timeMachineyears1,
                _timeMachineyears2,
                _timeMachineyears3,
                _timeMachineyears4,
                _timeMachineyears5,
                _timeMachineyears6,
                _timeMachineyears7,
                _timeMachineyears8,
                nodeToList(_years9),
                nodeToList(_years10),
                nodeToList(_years11),
                nodeToList(_years12),
                nodeToList(_years13),
                nodeToList(_years14)
            });
        }

        /// <summary>
        /// Only on explicit disposal does this release the image helper and raise Disposing, and
        /// both happen before the base popup disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _loadImageHelper?.Dispose();
                Disposing?.Invoke();
            }
            base.Dispose(disposing);
        }

                /// <summary>
                /// Hides the main close button while a child view is opened, then invokes the given
                /// action; a null action only hides the button.
                /// </summary>
                private void PopupOpened(Action eventToInvoke)
        {
            _mainCloseBtn.Visible = false;
            eventToInvoke?.Invoke();
        }

        /// <summary>
        /// Shows the close button again; called by the paytable's Closed event and by CloseState.
        /// </summary>
        private void PopupClosed()
        {
            _mainCloseBtn.Visible = true;
        }

        /// <summary>
        /// Advances the countdown, which owns the timer digits and the Starting check defined in
        /// Initialize. Before Initialize the countdown is null and this does nothing.
        /// </summary>
        public void Update()
        {

            _timerCountdown?.Update();
        }

        /// <summary>
        /// Ignored while the paytable is open, so the tutorial cannot be opened on top of it.
        /// </summary>
        private void VideoTutorialClicked()
        {
            if (!_paytable.IsOpened)
            {
                PopupOpened(OpenVideoTutorial);
            }
        }

        /// <summary>
        /// Ignored while the paytable is open, the same way as the tutorial button.
        /// </summary>
        private void History_GalleryClicked()
        {
            if (!_paytable.IsOpened)
            {
                PopupOpened(GalleryOpen);
            }
        }

        #region States

        /// <summary>
        /// Entry state when the screen opens. It converts the server's Unix time into the bonus
        /// date used by the countdown, writes the respin price, lets the history control set itself
        /// up, and then picks the time machine state through InitCapsuleState with the init
        /// variants. The close button is shown last; if the paytable is then opened, PopupOpened
        /// hides the button again.
        /// </summary>
        public async Task InitialState(TtbInfoResponse infoResponse, TtbHistoryResponse historyResponse, bool needOpenPaytable, BackgroundSettings backgroundSettings, double respinCost)
        {
            _nextBonusDate = Slots.Common.Utils.TypeExtensions.FromUnixTime(infoResponse.nextBonusDate);
            SetRespinPrice(respinCost);
            await _history.InitialState(historyResponse, infoResponse.available, infoResponse.nextAvailableSpinType);
            await InitCapsuleState(infoResponse, backgroundSettings, true);
            _mainCloseBtn.Visible = true;
            if (needOpenPaytable)
            {
                PopupOpened(_paytable.Open);
            }
        }

        /// <summary>
        /// Refresh after a purchase. It makes the same capsule decision as InitialState but passes
        /// isInitialState false, so the non-init state events are sent. The bonus date and the
        /// respin price are left unchanged.
        /// </summary>
        public async Task AfterBuyState(TtbInfoResponse infoResponse, TtbHistoryResponse historyResponse, BackgroundSettings backgroundSettings)
        {
            await _history.AfterBuyState(historyResponse, infoResponse.available, infoResponse.nextAvailableSpinType, true);
            await InitCapsuleState(infoResponse, backgroundSettings, false);
        }

        /// <summary>
        /// Chooses background, badges and time machine state from the info response, hiding both
        /// badges first. With a spin available, Fill and Respin get the status setup while other
        /// types drop the background and show the bonus badge; Fill goes to the fill state and the
        /// rest to start. With no spin, respin availability shows the timer, fill availability
        /// shows an empty capsule with the status setup, and anything else shows an empty capsule
        /// with the plain badge. isInitialState selects the _init event in every branch except the
        /// empty capsule.
        /// </summary>
        private async Task InitCapsuleState(TtbInfoResponse infoResponse, BackgroundSettings backgroundSettings, bool isInitialState = true)
        {
            CurrentState = infoResponse.nextAvailableSpinType;
            LegacyMadnessBadge_Hide();
            LegacyBonusBadge_Hide();
            if (infoResponse.available)
            {
                if (infoResponse.nextAvailableSpinType == TtbSpinType.Fill)
                {
                    await SetupLegacyBonusView(backgroundSettings);
                    if (isInitialState)
                        TimeMachine_CapsuleFillInit();
                    else
                        TimeMachine_CapsuleFill();
                }
                else if (infoResponse.nextAvailableSpinType == TtbSpinType.Respin)
                {
                    await SetupLegacyBonusView(backgroundSettings);
                    if (isInitialState)
                        TimeMachine_CapsuleStartInit();
                    else
                        TimeMachine_CapsuleStart();
                }
                else
                {
                    ResetLagacyBonusView();
                    if (isInitialState)
                        TimeMachine_CapsuleStartInit();
                    else
                        TimeMachine_CapsuleStart();
                }
            }
            else if (infoResponse.reSpinAvailable)
            {
                // Runs the countdown once, so the timer digits are current before the timer state
                // shows them.
                Update();
                await SetupLegacyBonusView(backgroundSettings);
                if (isInitialState)
                    TimeMachine_TimerInit();
                else
                    TimeMachine_Timer();
            }
            else if (infoResponse.fillAvailable)
            {
                await SetupLegacyBonusView(backgroundSettings);
                TimeMachine_CapsuleEmpty();
            }
            else
            {
                ResetLagacyBonusView();
                TimeMachine_CapsuleEmpty();
            }
        }

        /// <summary>
        /// Prepares the reels for a spin. The fill payment page is marked as left, and up to
        /// fourteen images taken from RandomUtils.Randomize are loaded into the TV and hologram
        /// slots. Every date slot gets a placeholder date, slot 1 gets the last real event date,
        /// and the custom background is cleared before the capsule opens.
        /// </summary>
        public async Task SpinStateInit(List<TtbHistoryItem> historyItems, List<TtbEventImage> eventImages)
        {
            _fillPaymentsWriter.PaymentPageUserAction(false);
            var images = RandomUtils.Randomize(eventImages).Take(14).ToList();
            // When none of the drawn images has id 76, that image is put into a random slot other
            // than 9. If the source list lacks it as well, the slot keeps its drawn image.
            if (images.All(x => x.id != 76))
            {
                // Slot 9 is excluded because PopulateTv leaves that TV slot for the collected
                // event.
                var index = RandomUtils.Randomize(Enumerable.Range(0, 14)).First(x => x != 9);
                images[index] = eventImages.FirstOrDefault(x => x.id == 76) ?? images[index];
            }
            await PopulateTv(images);
            await PopulateHologramm(images);
            PopulateDates();
            // History items with eventTs 0 are skipped; when no item has a date, a random date is
            // used instead.
            var lastEvent = historyItems.FirstOrDefault(x => x.eventTs != 0L);
            var lastEventDate = lastEvent == null
                ? GetRandomDate()
                : Slots.Common.Utils.TypeExtensions.FromUnixTime(lastEvent.eventTs);
            PopulateDateId(1, lastEventDate);
            RemoveCustomBackground();
            _history.SpinStateInit();
            TimeMachine_CapsuleOpen();
        }

        /// <summary>
        /// Reveals the collected event. After the history control updates, the event image goes
        /// into TV slot 9 and hologram slot 8, and the event date goes into date slot 7. After a
        /// 500 ms pause, the wreath and group states are posted and the coin total is written. The
        /// capsule end state waits until at least TtbHelper.TvAnimationMinTime has passed since
        /// dateTimeCollectStarted; four seconds later the history moves up and CollectTodayEvent is
        /// raised.
        /// </summary>
        public async Task SpinStateAfterCollect(DateTime eventDate, TimeTravelEvent timeTravelEvent, List<TtbBenefit> benefits, List<TtbHistoryItem> historyItems, DateTime dateTimeCollectStarted)
        {
            await _history.SpinStateAfterCollect(timeTravelEvent);
            await LoadImageInTvItem(9, timeTravelEvent.imageUrl);
            await PopulateHologramItem(8, timeTravelEvent.imageUrl);
            PopulateDateId(7, Slots.Common.Utils.TypeExtensions.FromUnixTime(timeTravelEvent.date));
            await Task.Delay(500);
            // The wreath and group states are posted through the TtbHelper maps, not through the
            // generated Wreaths_ and GroupEventContainer_ methods.
            _wreaths.PostStateMachineEvent(TtbHelper.RarityMap[timeTravelEvent.rarityLevel]);
            _groupEventContainer.PostStateMachineEvent(TtbHelper.GroupStateMap[timeTravelEvent.group.name]);
            _totalReward.TextRenderer.Text = TtbHelper.CoinSymbol + TtbHelper.BenefitToString(TtbHelper.GetBenefitValue(benefits, TtbBenefitType.Coins));
            await _loadImageHelper.LoadImageAsync(_tvContainer, timeTravelEvent.imageUrl);
            // Example: with a minimum of 6 s and a collect started 4.5 s ago, the wait is 1.5 s;
            // once the minimum has passed the value is zero or negative and no wait happens.
            // DateTime.Now is local time, so dateTimeCollectStarted has to be local too for the
            // difference to be right.
            var remainingTime = TtbHelper.TvAnimationMinTime - (DateTime.Now - dateTimeCollectStarted);
            if (remainingTime.TotalMilliseconds > 0d)
            {
                await Task.Delay(remainingTime);
            }
            // The end state is sent only after the minimum TV time, and the history-up state only
            // four seconds after that, so the two never overlap.
            TimeMachine_CapsuleEnd();
            await Task.Delay(4000);
            TimeMachine_CapsuleHistoryUp();
            CollectTodayEvent?.Invoke();
        }

        /// <summary>
        /// Lets the history control show today's event, then raises CollectShowing so the reward
        /// popup can follow.
        /// </summary>
        public async Task CollectTodayState(TimeTravelEvent timeTravelEvent, List<TtbHistoryItem> historyItems, TtbSequenceItemType sequenceType)
        {
            await _history.CollectTodayState(timeTravelEvent, historyItems, sequenceType);
            CollectShowing?.Invoke();
        }

        /// <summary>
        /// The history control is switched first and synchronously; the returned task is the one
        /// that fills the popup.
        /// </summary>
        public Task CollectShowState(TimeTravelEvent timeTravelEvent, List<TtbBenefit> benefits, TtbSequenceItemType sequenceType)
        {
            _history.CollectShowState();
            return CollectShowStateInternal(timeTravelEvent, benefits, sequenceType);
        }

        /// <summary>
        /// Waits for any group-completed popup to be closed, then raises Starting so the sequence
        /// can go on.
        /// </summary>
        public async Task CollectHideState(List<TtbBenefit> benefits)
        {
            await CollectHideStateInternal(benefits);
            Starting?.Invoke();
        }

        /// <summary>
        /// Toggles the paytable. If it is open it is closed, and its Closed event brings back the
        /// close button; otherwise it is opened and the close button is hidden.
        /// </summary>
        public void PaytableState()
        {
            if (_paytable.IsOpened)
            {
                _paytable.Close();
                return;
            }
            PopupOpened(_paytable.Open);
        }

        /// <summary>
        /// Only shows the main close button again; it does not close the paytable or any other
        /// child view.
        /// </summary>
        public void CloseState()
        {
            PopupClosed();
        }

        #endregion

        #region Collect

        /// <summary>
        /// Stores the benefits for later boosted updates and fills the reward popup. A wild event
        /// uses the Wild group state instead of its own group, and the same state goes to both the
        /// popup container and the event container. Values start unboosted, the sequence state
        /// comes from TtbHelper.SequenceMap, and before_collect is sent to the time machine last.
        /// </summary>
        private async Task CollectShowStateInternal(TimeTravelEvent timeTravelEvent, List<TtbBenefit> benefits, TtbSequenceItemType sequenceType)
        {
            _lastBenefits = benefits;
            var photoLoaded = await _loadImageHelper.LoadImageAsync(_photoIconTVEvent_9, timeTravelEvent.imageUrl);
            // The photo state is used only when the event image actually loaded into the popup
            // slot; otherwise the default state is posted.
            _photoIcon.PostStateMachineEvent(photoLoaded ? "photo" : "default");
            var groupState = TtbHelper.GroupStateMap[timeTravelEvent.wild ? TtbEventGroup.Wild : timeTravelEvent.group.name];
            _groupCollectContainer.PostStateMachineEvent(groupState);
            _groupEventContainer.PostStateMachineEvent(groupState);
            UpdateBenefitValues(false);
            _title.TextRenderer.Text = timeTravelEvent.header;
            _description.TextRenderer.Text = timeTravelEvent.description;
            _xOfAKindStatesContainer.PostStateMachineEvent(TtbHelper.SequenceMap[sequenceType]);
            TimeMachine_BeforeCollect();
        }

        /// <summary>
        /// Shows the group-completed popup only when a Gallery benefit has a non-null
        /// groupCompleted, and waits until that modal ends; with no such benefit it completes at
        /// once.
        /// </summary>
        public async Task CollectHideStateInternal(List<TtbBenefit> benefits)
        {
            var galleryBenefit = benefits.FirstOrDefault(x => x.type == TtbBenefitType.Gallery);
            if (galleryBenefit?.groupCompleted != null)
            {
                var groupCompletedPopup = await _controlFactory.CreateAndInitializeAsync<TtbGroupCompletedPopup>();
                groupCompletedPopup.Initialize(galleryBenefit);
                await _viewContext.ShowModalPopupV3Async<Unit>(groupCompletedPopup, CancellationToken.None);
            }
        }

        /// <summary>
        /// Rewrites the five benefit texts from _lastBenefits. With boosted true, each value whose
        /// boosted amount differs counts up to that amount; values that are equal, and all values
        /// when boosted is false, are written directly as the base value. Only the total gets the
        /// coin symbol.
        /// </summary>
        public void UpdateBenefitValues(bool boosted = false)
        {
            if (_lastBenefits == null)
            {
                return;
            }
            SetValue(TtbBenefitType.Total, TtbHelper.CoinSymbol, _revardAmount, boosted);
            SetValue(TtbBenefitType.Friends, string.Empty, _friendsBenefitAmount, boosted);
            SetValue(TtbBenefitType.Tier, string.Empty, _tierBenefitAmount, boosted);
            SetValue(TtbBenefitType.Coins, string.Empty, _bonusAmount, boosted);
            SetValue(TtbBenefitType.DayStreak, string.Empty, _dayStreakAmount, boosted);
        }

        /// <summary>
        /// Reads the base and boost amounts of one benefit type from _lastBenefits and writes them
        /// through TtbHelper.BenefitToString with the given prefix.
        /// </summary>
        private void SetValue(TtbBenefitType benefitType, string additionalSymbol, BitmapTextNode sceneObject, bool boosted)
        {
            SetValueWithAnimation(
                TtbHelper.GetBenefitValue(_lastBenefits, benefitType),
                TtbHelper.GetBenefitBoostValue(_lastBenefits, benefitType),
                boosted,
                value => sceneObject.TextRenderer.Text = additionalSymbol + TtbHelper.BenefitToString(value));
        }

        /// <summary>
        /// Example: a base of 1000 and a boosted value of 1500 with animation run a 1000 ms count
        /// from 1000 to 1500, while 1000 and 1000 just write 1000. The animation is not awaited, so
        /// this method returns before the text reaches its final value.
        /// </summary>
        private void SetValueWithAnimation(long value, long valueBoosted, bool withAnimation, Action<long> setAction)
        {
            if (withAnimation && value != valueBoosted)
            {
                RunAnimationAsync(value, valueBoosted, AnimationDuration, x => setAction((long)x));
                return;
            }
            setAction(value);
        }

        /// <summary>
        /// Because this is async void, the caller cannot await it. The animator is driven by
        /// FramePulse and disposed after the interpolation finishes. Each step passes through the
        /// (long) cast in SetValueWithAnimation, which drops the fraction, so 1249.7 shows as 1249.
        /// </summary>
        private async void RunAnimationAsync(float initialValue, float resultValue, int duration, Action<float> setAction)
        {
            using (var animator = new Animator(FramePulse))
            {
                await animator.CustomInterpolationAsync<float>(duration, initialValue, resultValue, setAction, MathHelper.LinearInterpolation, Tweeners.Linear.LinearOnUnitInterval);
            }
        }

        #endregion

        #region Time Machine

        /// <summary>
        /// Fills slots 0 to 11 with random dates; slots 12 to 14 keep whatever text they already
        /// had. SpinStateInit then overwrites slot 1 with the last event date.
        /// </summary>
        private void PopulateDates()
        {
            for (var i = 0; i < 12; i++)
            {
                PopulateDateId(i, GetRandomDate());
            }
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so the year runs from LantavexEventsStartDate.Year
        /// up to one before the current year, the month from 1 to 12, and the day from 1 to 28.
        /// Every month therefore yields a valid date. When the start year equals the current year,
        /// Next returns that year.
        /// </summary>
        private DateTime GetRandomDate()
        {
            return new DateTime(_randomForDate.Next(LantavexEventsStartDate.Year, DateTime.Now.Year),
                _randomForDate.Next(1, 13),
                _randomForDate.Next(1, 29));
        }

        /// <summary>
        /// Writes the day and month as two digits and the year in full, using the same id in all
        /// three date lists; valid ids are 0 to 14.
        /// </summary>
        private void PopulateDateId(int id, DateTime dateTime)
        {
            PopulateDateScene(_uiControls.DateDayList[id], dateTime.ToString("dd"));
            PopulateDateScene(_uiControls.DateMonthList[id], dateTime.ToString("MM"));
            PopulateDateScene(_uiControls.DateYearList[id], dateTime.Year.ToString());
        }

        private void PopulateDateScene(IReadOnlyCollection<BitmapTextNode> sceneObjects, string value)
        {
            foreach (var textNode in sceneObjects)
            {
                textNode.TextRenderer.Text = value;
            }
        }

        /// <summary>
        /// Fills hologram slots 0 to 8 one after another from the first nine images.
        /// </summary>
        private async Task PopulateHologramm(List<TtbEventImage> listImages)
        {
            for (var i = 0; i < 9; ++i)
            {
                await PopulateHologramItem(i, listImages[i].imageUrl);
            }
        }

        /// <summary>
        /// Every node under the slot's id gets its own placeholder and the same image.
        /// </summary>
        private async Task PopulateHologramItem(int index, string imageUrl)
        {
            var list = _uiControls.HologramItemsList[index];

            foreach (var element in list)
            {
                await LoadImageWithPlaceholderAsync(element, imageUrl);
            }
        }

        /// <summary>
        /// Fills TV slots 0 to 13 from the image with the same index, skipping slot 9.
        /// </summary>
        private async Task PopulateTv(List<TtbEventImage> listImages)
        {
            for (int i = 0; i < 14; ++i)
            {
                if (i != 9)
                {
                    await LoadImageInTvItem(i, listImages[i].imageUrl);
                }
            }
        }

        private Task LoadImageInTvItem(int itemId, string url)
        {
            return LoadImageWithPlaceholderAsync(_uiControls.TvEventList[itemId], url);
        }

        /// <summary>
        /// Creates a fresh placeholder control, moves its TvPlaceHolder node into the target,
        /// disposes the control, and then loads the image into the moved node. Each call adds one
        /// more placeholder node to the target container.
        /// </summary>
        private async Task LoadImageWithPlaceholderAsync(ContainerNode scene, string imageUrl)
        {
            var placeholderControl = await _controlFactory.CreateAndInitializeAsync<TtbScreenTvPlaceholder>();

            // The node is detached from its current parent before being attached to the target;
            // the null-conditional steps skip the removal when there is no node or no container
            // parent.
            var placeHolderNode = placeholderControl.TvPlaceHolder;
            (placeHolderNode?.Parent as ContainerNode)?.RemoveChild(placeHolderNode);

            scene.AddChild(placeHolderNode);

            // The control is disposed only after its node has been moved out of it into the
            // target.
            placeholderControl.Dispose();

            await _loadImageHelper.LoadImageAsync(placeHolderNode, imageUrl);
        }

        /// <summary>
        /// The main price is a dollar sign followed by the shortened value with floor rounding; the
        /// dime text comes from ToCommaSeparatedStringFractionalOnly.
        /// </summary>
        private void SetRespinPrice(double priceValue)
        {
            _price.TextRenderer.Text = "$" + priceValue.ToShortenedString(mode: Slots.Common.Utils.TypeExtensions.RoundingMode.Floor);
            _dimePrice.TextRenderer.Text = priceValue.ToCommaSeparatedStringFractionalOnly();
        }

        #region Member Status Bonus
        /// <summary>
        /// Plain view: no custom background and the bonus badge shown. The madness badge stays
        /// hidden, as InitCapsuleState left it.
        /// </summary>
        private void ResetLagacyBonusView()
        {
            RemoveCustomBackground();
            LegacyBonusBadge_Show();
        }

        /// <summary>
        /// Status view. The badges are set up first; then a default background clears any custom
        /// one, and otherwise the image at backgroundUrl is loaded into the background container.
        /// </summary>
        private async Task SetupLegacyBonusView(BackgroundSettings backgroundSettings)
        {
            SetupLegacyBonusBadges(backgroundSettings);
                
            if (backgroundSettings.defaultBackground)
            {
                RemoveCustomBackground();
                return;
            }
            await _loadImageHelper.LoadImageAsync(_backgroundContainer, backgroundSettings.backgroundUrl);
        }

        /// <summary>
        /// Writes the multiplier text; for example, a background multiplier of 3 with an
        /// ExternalMultiplier of 2 gives x6. It then shows the madness badge, restarts the
        /// container's state machine, and posts the id of the state it was in as an event.
        /// </summary>
        private void SetupLegacyBonusBadges(BackgroundSettings backgroundSettings)
        {
            _legacyMadnessContainerLegacyMadnessMultiplier.ForEach(x => x.TextRenderer.Text = "x" + ((backgroundSettings.multiplier* ExternalMultiplier).ToString()));
            LegacyMadnessBadge_Show();

            var current = _legacyMadnessContainer.GetCurrentStateId();
            _legacyMadnessContainer.StateMachine.Restart();
            _legacyMadnessContainer.PostStateMachineEvent(current);
        }

        /// <summary>
        /// Removes every child of the background container, including any image loaded by
        /// SetupLegacyBonusView.
        /// </summary>
        private void RemoveCustomBackground()
        {
            _backgroundContainer.RemoveAllChildren();
        }
        #endregion
        #endregion

        #region UI Actions
        /// <summary>
        /// Restarts the badge state machine before posting, and completes only when both the badge
        /// transition and the button transition posts have completed.
        /// </summary>
        public Task TransitionCollect()
        {
            _badgeAnimStates.StateMachine.Restart();
            return Task.WhenAll(_badgeAnimStates.PostStateMachineEventAsync("startTransition"), _buttonStatesContainer.PostStateMachineEventAsync("transitionCollect"));
        }

        /// <summary>
        /// Back navigation cancels the same way as the close button, then returns true.
        /// </summary>
        public override bool OnNavigateBack()
        {
            OnCancelled();
            return true;
        }

        /// <summary>
        /// Only BoostType.Boost switches the madness badge to boosted and sends up to the collect
        /// button. Every type switches the collect button, the bonus badge and the boost animation
        /// to boosted and starts the badge transition.
        /// </summary>
        public void SetBoostModeState(BoostType boostType)
        {
            if (boostType == BoostType.Boost)
            {
                LegacyMadnessContainer_BoostedMadness();
                CollectButton_Up();
            }
            ButtonStatesContainer_BoostedCollect();
            LegacyBonusContainer_BoostedBonus();
            BoostAnimCollect_BoostOn();
            BadgeAnimStates_StartTransition();
        }

        #endregion

        /// <summary>
        /// Both payment writers are told that the user left the payment page before Cancelled is
        /// raised.
        /// </summary>
        private void OnCancelled()
        {
            _fillPaymentsWriter.PaymentPageUserAction(false);
            _respinPaymentsWriter.PaymentPageUserAction(false);
            Cancelled?.Invoke();
        }

        #region Scene generated methods


        #region Timer Machine
        #region Fsm Methods
        /// <summary>
        /// Generated wrappers, each sending one named event to one scene node's state machine. The
        /// time machine group covers the capsule phases chosen by InitCapsuleState, SpinStateInit,
        /// SpinStateAfterCollect and CollectShowStateInternal.
        /// </summary>
        public void TimeMachine_TimerInit()
        {
            _timeMachine.StateMachine.SendEvent("timer_init");
        }

        public void TimeMachine_Timer()
        {
            _timeMachine.StateMachine.SendEvent("timer");
        }

        public void TimeMachine_CapsuleEmpty()
        {
            _timeMachine.StateMachine.SendEvent("capsule_empty");
        }

        public void TimeMachine_CapsuleFillInit()
        {
            _timeMachine.StateMachine.SendEvent("capsule_fill_init");
        }

        public void TimeMachine_CapsuleFill()
        {
            _timeMachine.StateMachine.SendEvent("capsule_fill");
        }

        public void TimeMachine_CapsuleStartInit()
        {
            _timeMachine.StateMachine.SendEvent("capsule_start_init");
        }

        public void TimeMachine_CapsuleStart()
        {
            _timeMachine.StateMachine.SendEvent("capsule_start");
        }

        public void TimeMachine_CapsuleOpen()
        {
            _timeMachine.StateMachine.SendEvent("capsule_open");
        }

        public void TimeMachine_CapsuleLoop()
        {
            _timeMachine.StateMachine.SendEvent("capsule_loop");
        }

        public void TimeMachine_CapsuleEnd()
        {
            _timeMachine.StateMachine.SendEvent("capsule_end");
        }

        public void TimeMachine_CapsuleHistoryUp()
        {
            _timeMachine.StateMachine.SendEvent("capsule_history_up");
        }

        public void TimeMachine_BeforeCollect()
        {
            _timeMachine.StateMachine.SendEvent("before_collect");
        }

        #endregion
        #endregion
        #region Collect Popup
        #region Fsm Methods
        /// <summary>
        /// Boost animation of the collect popup; SetBoostModeState sends boostOn.
        /// </summary>
        public void BoostAnimCollect_BoostOff()
        {
            _boostAnimCollect.StateMachine.SendEvent("boostOff");
        }

        public void BoostAnimCollect_BoostOn()
        {
            _boostAnimCollect.StateMachine.SendEvent("boostOn");
        }
        #endregion


        /// <summary>
        /// CollectShowStateInternal also posts these photo states directly, based on the image load
        /// result.
        /// </summary>
        public void PhotoIcon_Default()
        {
            _photoIcon.StateMachine.SendEvent("default");
        }

        public void PhotoIcon_Photo()
        {
            _photoIcon.StateMachine.SendEvent("photo");
        }
        #endregion
        #region Fsm Methods
        /// <summary>
        /// Same group names as the GroupEventContainer methods below; CollectShowStateInternal
        /// posts the mapped state to both containers.
        /// </summary>
        public void GroupCollectContainer_BrightLightsCity()
        {
            _groupCollectContainer.StateMachine.SendEvent("bright_lights_city");
        }

        public void GroupCollectContainer_EarlyDays()
        {
            _groupCollectContainer.StateMachine.SendEvent("early_days");
        }

        public void GroupCollectContainer_RisingStars()
        {
            _groupCollectContainer.StateMachine.SendEvent("rising_stars");
        }

        public void GroupCollectContainer_VivaLasVegas()
        {
            _groupCollectContainer.StateMachine.SendEvent("viva_las_vegas");
        }

        public void GroupCollectContainer_VirtualHighlights()
        {
            _groupCollectContainer.StateMachine.SendEvent("virtual_highlights");
        }

        public void GroupCollectContainer_Wild()
        {
            _groupCollectContainer.StateMachine.SendEvent("wild");
        }
        #endregion
        #region Fsm Methods
        /// <summary>
        /// CollectShowStateInternal picks one of these through TtbHelper.SequenceMap instead of
        /// calling the wrappers.
        /// </summary>
        public void XOfAKindStatesContainer_SequenceMultiplayer()
        {
            _xOfAKindStatesContainer.StateMachine.SendEvent("sequenceMultiplayer");
        }

        public void XOfAKindStatesContainer_2ofAKind()
        {
            _xOfAKindStatesContainer.StateMachine.SendEvent("2ofAKind");
        }

        public void XOfAKindStatesContainer_3ofAKind()
        {
            _xOfAKindStatesContainer.StateMachine.SendEvent("3ofAKind");
        }

        public void XOfAKindStatesContainer_4ofAKind()
        {
            _xOfAKindStatesContainer.StateMachine.SendEvent("4ofAKind");
        }

        public void XOfAKindStatesContainer_5ofAKind()
        {
            _xOfAKindStatesContainer.StateMachine.SendEvent("5ofAKind");
        }

        public void XOfAKindStatesContainer_5Wilds()
        {
            _xOfAKindStatesContainer.StateMachine.SendEvent("5Wilds");
        }
        #endregion
        #region Fsm Methods
        /// <summary>
        /// SetBoostModeState sends up to the collect button, but only for the Boost type.
        /// </summary>
        public void CollectButton_Up()
        {
            _collectButton.StateMachine.SendEvent("up");
        }
        #endregion
        #region Fsm Methods
        /// <summary>
        /// TransitionCollect posts transitionCollect directly and waits for it; these wrappers send
        /// their events without waiting.
        /// </summary>
        public void ButtonStatesContainer_UsualCollect()
        {
            _buttonStatesContainer.StateMachine.SendEvent("usualCollect");
        }

        public void ButtonStatesContainer_BoostedCollect()
        {
            _buttonStatesContainer.StateMachine.SendEvent("boostedCollect");
        }

        public void ButtonStatesContainer_NotBoostedCollect()
        {
            _buttonStatesContainer.StateMachine.SendEvent("notBoostedCollect");
        }

        public void ButtonStatesContainer_TransitionCollect()
        {
            _buttonStatesContainer.StateMachine.SendEvent("transitionCollect");
        }
        #endregion
        #region Fsm Methods
        /// <summary>
        /// SetBoostModeState uses StartTransition; TransitionCollect restarts the machine and posts
        /// the same event asynchronously.
        /// </summary>
        public void BadgeAnimStates_StandTransition()
        {
            _badgeAnimStates.StateMachine.SendEvent("standTransition");
        }

        public void BadgeAnimStates_StartTransition()
        {
            _badgeAnimStates.StateMachine.SendEvent("startTransition");
        }
        #endregion
        #endregion

        #region Buy Confirmation Popup
        #region Fsm Methods
        public void RespinButton_Up()
        {
            _respinButton.StateMachine.SendEvent("up");
        }
        #endregion
        #endregion

        #region Main
        #region Fsm Methods
        /// <summary>
        /// Both badges are hidden at the start of InitCapsuleState, and the status or plain setup
        /// then shows one of them.
        /// </summary>
        public void LegacyBonusBadge_Hide()
        {
            _legacyBonusBadge.StateMachine.SendEvent("hide");
        }

        public void LegacyBonusBadge_Show()
        {
            _legacyBonusBadge.StateMachine.SendEvent("show");
        }

        public void LegacyBonusContainer_LegacyBonus()
        {
            _legacyBonusContainer.StateMachine.SendEvent("LegacyBonus");
        }

        public void LegacyBonusContainer_BoostedBonus()
        {
            _legacyBonusContainer.StateMachine.SendEvent("BoostedBonus");
        }
        #endregion
        #region Fsm Methods
        public void LegacyMadnessBadge_Hide()
        {
            _legacyMadnessBadge.StateMachine.SendEvent("hide");
        }

        public void LegacyMadnessBadge_Show()
        {
            _legacyMadnessBadge.StateMachine.SendEvent("show");
        }
        #endregion
        #region Fsm Methods
        /// <summary>
        /// SetBoostModeState switches to boosted_madness for the Boost type; SetupLegacyBonusBadges
        /// restarts this machine and posts its previous state again.
        /// </summary>
        public void LegacyMadnessContainer_LegacyMadness()
        {
            _legacyMadnessContainer.StateMachine.SendEvent("legacy_madness");
        }

        public void LegacyMadnessContainer_BoostedMadness()
        {
            _legacyMadnessContainer.StateMachine.SendEvent("boosted_madness");
        }
        #endregion
        #region Fsm Methods
        /// <summary>
        /// SpinStateAfterCollect posts the wreath state from TtbHelper.RarityMap instead of calling
        /// these wrappers.
        /// </summary>
        public void Wreaths_1Wreath()
        {
            _wreaths.StateMachine.SendEvent("1_wreath");
        }

        public void Wreaths_2Wreath()
        {
            _wreaths.StateMachine.SendEvent("2_wreath");
        }

        public void Wreaths_3Wreath()
        {
            _wreaths.StateMachine.SendEvent("3_wreath");
        }

        public void Wreaths_4Wreath()
        {
            _wreaths.StateMachine.SendEvent("4_wreath");
        }
        #endregion
        #region Fsm Methods
        public void FillButton_Up()
        {
            _fillButton.StateMachine.SendEvent("up");
        }
        #endregion
        #region Fsm Methods
        public void StartButton_Up()
        {
            _startButton.StateMachine.SendEvent("up");
        }
        #endregion
        #region Fsm Methods
        public void TutorialButton_Up()
        {
            _tutorialButton.StateMachine.SendEvent("up");
        }
        #endregion
        #region Fsm Methods
        /// <summary>
        /// SpinStateAfterCollect and CollectShowStateInternal post group states through
        /// TtbHelper.GroupStateMap instead of calling these wrappers.
        /// </summary>
        public void GroupEventContainer_BrightLightsCity()
        {
            _groupEventContainer.StateMachine.SendEvent("bright_lights_city");
        }

        public void GroupEventContainer_EarlyDays()
        {
            _groupEventContainer.StateMachine.SendEvent("early_days");
        }

        public void GroupEventContainer_RisingStars()
        {
            _groupEventContainer.StateMachine.SendEvent("rising_stars");
        }

        public void GroupEventContainer_VivaLasVegas()
        {
            _groupEventContainer.StateMachine.SendEvent("viva_las_vegas");
        }

        public void GroupEventContainer_VirtualHighlights()
        {
            _groupEventContainer.StateMachine.SendEvent("virtual_highlights");
        }

        public void GroupEventContainer_Wild()
        {
            _groupEventContainer.StateMachine.SendEvent("wild");
        }
        #endregion
        #region Fsm Methods
        public void MainCloseBtn_Up()
        {
            _mainCloseBtn.StateMachine.SendEvent("up");
        }
        #endregion
        /// <summary>
        /// Resolves every node field by id. The close button and the child container come from the
        /// scene root, most other nodes from the time machine, and the popup, badge, TV and reel
        /// children from their already resolved parents, so each parent line must stay above the
        /// lines that search inside it. The base call runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _timeMachine = _sceneObject.FindById<ControlNode>("timeMachine");
            _mainCloseBtn = _sceneObject.FindById<ButtonNode>("mainCloseBtn");
            _childContainer = _sceneObject.FindById<ControlNode>("ChildContainer");
            _backgroundContainer = _timeMachine.FindById<RenderStatesNode>("BackgroundContainer");
            _collect_pop_up = _timeMachine.FindById<RenderStatesNode>("collect_pop_up");
            _timerTxtHours = _timeMachine.FindById<BitmapTextNode>("timerTxtHours");
            _timerTxtMinute = _timeMachine.FindById<BitmapTextNode>("timerTxtMinute");
            _timerTxtSeconds = _timeMachine.FindById<BitmapTextNode>("timerTxtSeconds");
            _dots0 = _timeMachine.FindById<ContainerNode>("dots0");
            _dots1 = _timeMachine.FindById<ContainerNode>("dots1");
            _respinButton = _timeMachine.FindById<ButtonNode>("respinButton");
            _dimePrice = _timeMachine.FindById<BitmapTextNode>("dimePrice");
            _price = _timeMachine.FindById<BitmapTextNode>("price");
            _legacyBonusBadge = _timeMachine.FindById<ControlNode>("LegacyBonusBadge");
            _benefitsTooltipHolder = _timeMachine.FindById<RenderStatesNode>("benefitsTooltipHolder");
            _legacyMadnessBadge = _timeMachine.FindById<ControlNode>("LegacyMadnessBadge");
            _tV = _timeMachine.FindById<ColorCorrectionNode>("TV");
            _winInfo = _timeMachine.FindById<ColorCorrectionNode>("winInfo");
            _fillButton = _timeMachine.FindById<ButtonNode>("fillButton");
            _startButton = _timeMachine.FindById<ButtonNode>("startButton");
            _tutorialButton = _timeMachine.FindById<ButtonNode>("TutorialButton");
            _month9 = _timeMachine.FindById<BitmapTextNode>("month9");
            _month10 = _timeMachine.FindById<BitmapTextNode>("month10");
            _month11 = _timeMachine.FindById<BitmapTextNode>("month11");
            _month12 = _timeMachine.FindById<BitmapTextNode>("month12");
            _month13 = _timeMachine.FindById<BitmapTextNode>("month13");
            _month14 = _timeMachine.FindById<BitmapTextNode>("month14");
            _days9 = _timeMachine.FindById<BitmapTextNode>("days9");
            _days10 = _timeMachine.FindById<BitmapTextNode>("days10");
            _days11 = _timeMachine.FindById<BitmapTextNode>("days11");
            _days12 = _timeMachine.FindById<BitmapTextNode>("days12");
            _days13 = _timeMachine.FindById<BitmapTextNode>("days13");
            _days14 = _timeMachine.FindById<BitmapTextNode>("days14");
            _years9 = _timeMachine.FindById<BitmapTextNode>("years9");
            _years10 = _timeMachine.FindById<BitmapTextNode>("years10");
            _years11 = _timeMachine.FindById<BitmapTextNode>("years11");
            _years12 = _timeMachine.FindById<BitmapTextNode>("years12");
            _years13 = _timeMachine.FindById<BitmapTextNode>("years13");
            _years14 = _timeMachine.FindById<BitmapTextNode>("years14");
            _reelsContainer = _timeMachine.FindById<ContainerNode>("reelsContainer");
            _groupEventContainer = _timeMachine.FindById<ControlNode>("groupEventContainer");
            // FindAllById returns every node with the given id, so one slot can show the same text
            // or image in several places.
            _timeMachinetest = _timeMachine.FindAllById<ContainerNode>("test");
            _timeMachinemonth0 = _timeMachine.FindAllById<BitmapTextNode>("month0");
            _timeMachinemonth1 = _timeMachine.FindAllById<BitmapTextNode>("month1");
            _timeMachinemonth2 = _timeMachine.FindAllById<BitmapTextNode>("month2");
            _timeMachinedays0 = _timeMachine.FindAllById<BitmapTextNode>("days0");
            _timeMachinedays1 = _timeMachine.FindAllById<BitmapTextNode>("days1");
            _timeMachinedays2 = _timeMachine.FindAllById<BitmapTextNode>("days2");
            _timeMachineyears0 = _timeMachine.FindAllById<BitmapTextNode>("years0");
            _timeMachineyears1 = _timeMachine.FindAllById<BitmapTextNode>("years1");
            _timeMachineyears2 = _timeMachine.FindAllById<BitmapTextNode>("years2");
            _timeMachinemonth3 = _timeMachine.FindAllById<BitmapTextNode>("month3");
            _timeMachinemonth4 = _timeMachine.FindAllById<BitmapTextNode>("month4");
            _timeMachinemonth5 = _timeMachine.FindAllById<BitmapTextNode>("month5");
            _timeMachinemonth6 = _timeMachine.FindAllById<BitmapTextNode>("month6");
            _timeMachinemonth7 = _timeMachine.FindAllById<BitmapTextNode>("month7");
            _timeMachinemonth8 = _timeMachine.FindAllById<BitmapTextNode>("month8");
            _timeMachinedays3 = _timeMachine.FindAllById<BitmapTextNode>("days3");
            _timeMachinedays4 = _timeMachine.FindAllById<BitmapTextNode>("days4");
            _timeMachinedays5 = _timeMachine.FindAllById<BitmapTextNode>("days5");
            _timeMachinedays6 = _timeMachine.FindAllById<BitmapTextNode>("days6");
            _timeMachinedays7 = _timeMachine.FindAllById<BitmapTextNode>("days7");
            _timeMachinedays8 = _timeMachine.FindAllById<BitmapTextNode>("days8");
            _timeMachineyears3 = _timeMachine.FindAllById<BitmapTextNode>("years3");
            _timeMachineyears4 = _timeMachine.FindAllById<BitmapTextNode>("years4");
            _timeMachineyears5 = _timeMachine.FindAllById<BitmapTextNode>("years5");
            _timeMachineyears6 = _timeMachine.FindAllById<BitmapTextNode>("years6");
            _timeMachineyears7 = _timeMachine.FindAllById<BitmapTextNode>("years7");
            _timeMachineyears8 = _timeMachine.FindAllById<BitmapTextNode>("years8");
            _timeMachineicon8 = _timeMachine.FindAllById<ColorCorrectionNode>("icon8");
            _timeMachineicon0 = _timeMachine.FindAllById<ColorCorrectionNode>("icon0");
            _timeMachineicon7 = _timeMachine.FindAllById<ColorCorrectionNode>("icon7");
            _timeMachineicon1 = _timeMachine.FindAllById<ColorCorrectionNode>("icon1");
            _timeMachineicon6 = _timeMachine.FindAllById<ColorCorrectionNode>("icon6");
            _timeMachineicon2 = _timeMachine.FindAllById<ColorCorrectionNode>("icon2");
            _timeMachineicon3 = _timeMachine.FindAllById<ColorCorrectionNode>("icon3");
            _timeMachineicon5 = _timeMachine.FindAllById<ColorCorrectionNode>("icon5");
            _timeMachineicon4 = _timeMachine.FindAllById<ColorCorrectionNode>("icon4");
            _boostAnimCollect = _collect_pop_up.FindById<ControlNode>("boostAnimCollect");
            _photoIcon = _collect_pop_up.FindById<ControlNode>("photoIcon");
            _revardAmount = _collect_pop_up.FindById<BitmapTextNode>("revardAmount");
            _title = _collect_pop_up.FindById<BitmapTextNode>("title");
            _description = _collect_pop_up.FindById<MultilineBitmapTextNode>("description");
            _xOfAKindStatesContainer = _collect_pop_up.FindById<ControlNode>("XOfAKindStatesContainer");
            _bonusAmount = _collect_pop_up.FindById<BitmapTextNode>("bonusAmount");
            _friendsBenefitAmount = _collect_pop_up.FindById<BitmapTextNode>("friendsBenefitAmount");
            _tierBenefitAmount = _collect_pop_up.FindById<BitmapTextNode>("tierBenefitAmount");
            _dayStreakAmount = _collect_pop_up.FindById<BitmapTextNode>("dayStreakAmount");
            _collectButton = _collect_pop_up.FindById<ButtonNode>("collectButton");
            _boostCollectHolder = _collect_pop_up.FindById<ContainerNode>("boostCollectHolder");
            _badgeAnimStates = _collect_pop_up.FindById<ControlNode>("badgeAnimStates");
            _areYouSureTooltipHolder = _collect_pop_up.FindById<ContainerNode>("areYouSureTooltipHolder");
            _legacyBonusContainer = _legacyBonusBadge.FindById<ControlNode>("LegacyBonusContainer");
            _legacyMadnessContainer = _legacyMadnessBadge.FindById<ControlNode>("legacyMadnessContainer");
            _tvContainer = _tV.FindById<ContainerNode>("TvContainer");
            _totalReward = _winInfo.FindById<BitmapTextNode>("totalReward");
            _wreaths = _winInfo.FindById<ControlNode>("wreaths");
            _tVEvent_13 = _reelsContainer.FindById<ContainerNode>("TVEvent_13");
            _tVEvent_12 = _reelsContainer.FindById<ContainerNode>("TVEvent_12");
            _tVEvent_11 = _reelsContainer.FindById<ContainerNode>("TVEvent_11");
            _tVEvent_10 = _reelsContainer.FindById<ContainerNode>("TVEvent_10");
            // The reels and the photo icon each have their own TVEvent_9. This one is TV slot 9;
            // the one under the photo icon receives the event image in CollectShowStateInternal.
            _tVEvent_9 = _reelsContainer.FindById<ContainerNode>("TVEvent_9");
            _tVEvent_8 = _reelsContainer.FindById<ContainerNode>("TVEvent_8");
            _tVEvent_7 = _reelsContainer.FindById<ContainerNode>("TVEvent_7");
            _tVEvent_6 = _reelsContainer.FindById<ContainerNode>("TVEvent_6");
            _tVEvent_5 = _reelsContainer.FindById<ContainerNode>("TVEvent_5");
            _tVEvent_4 = _reelsContainer.FindById<ContainerNode>("TVEvent_4");
            _tVEvent_3 = _reelsContainer.FindById<ContainerNode>("TVEvent_3");
            _tVEvent_2 = _reelsContainer.FindById<ContainerNode>("TVEvent_2");
            _tVEvent_1 = _reelsContainer.FindById<ContainerNode>("TVEvent_1");
            _tVEvent_0 = _reelsContainer.FindById<ContainerNode>("TVEvent_0");
            _groupCollectContainer = _photoIcon.FindById<ControlNode>("groupCollectContainer");
            _photoIconTVEvent_9 = _photoIcon.FindById<ContainerNode>("TVEvent_9");
            _buttonStatesContainer = _collectButton.FindById<ControlNode>("buttonStatesContainer");
            _boostHookHolder = _badgeAnimStates.FindById<ContainerNode>("boostHookHolder");
            _boostModeHolder = _badgeAnimStates.FindById<ContainerNode>("boostModeHolder");
            // Collects every multiplier text under the madness container, and
            // SetupLegacyBonusBadges writes the same value into each of them.
            _legacyMadnessContainerLegacyMadnessMultiplier = _legacyMadnessContainer.FindAllById<BitmapTextNode>("LegacyMadnessMultiplier");
            base.InitializeComponents();
        }
        #endregion
    }
}
