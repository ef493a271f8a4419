/*
 * Runs a one-reel slot animation that lands on a known jackpot win and then shows a compensation
 * popup for smaller wins. Initialize fills a horizontal reel with icons, taken from the server's
 * list or picked at random, and inserts the win icon so it stops in the middle of the visible
 * slot. Entering the scene's spin state scrolls the reel for that state's duration. The close
 * state's Done handler then either closes at once for JP/x25 or fills the popup texts and plays a
 * tier-specific label. Most reel work is queued through the dispatcher, so sizes and child counts
 * are only valid inside those queued callbacks.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Jackpot;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.UserInterface.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Layouts;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Jackpot
{

    [SceneResource("Jackpot/CompensationMinigame/scene.object")]
    public class CompensationMinigameScreen : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Number of icons on a random reel: 99 filler icons plus the inserted win icon.
        /// </summary>
        private const int MaxReelItemCounts = 100;

        private readonly Game _game;
        private readonly IDispatcher _dispatcher;
        private readonly Animator _reelAnimator;
        /// <summary>
        /// Built in OnInitialize but only added under _slot after its layout is computed in
        /// Initialize's second queued callback.
        /// </summary>
        private LinearLayout _reel;
        /// <summary>
        /// Scroll distance in pixels at which the reel stops. RunReelAsync moves the reel to minus
        /// this value.
        /// </summary>
        private int _winItemPosition;
        /// <summary>
        /// Copied from the spin state's enter action, so the reel scroll lasts exactly as long as
        /// that animation.
        /// </summary>
        private float _spinDuration;
        private JackpotWinInfo _winInfo;

        public Action MinigameFinished;

        /// <summary>
        /// Starts at 1 as a "not measured yet" marker. The first loaded icon replaces it with its
        /// width, and all icons are assumed to share that width.
        /// </summary>
        private int _reelItemSize = 1;
        /// <summary>
        /// Set in OnMinigameFinished from the win tier. Types not handled there leave these
        /// delegates unchanged.
        /// </summary>
        public Action ShowWinLable;
        public Action HideWinLable;
        private IUiControlFactory _controlFactory;

        protected ControlNode _animContainer;
        protected ControlNode _slotMachine;
        protected ControlNode _compensationPopup;
        protected ControlNode _sounds;
        protected ContainerNode _slot;
        protected BitmapTextNode _totalWinAmount;
        protected ButtonNode _collectButton;
        protected BitmapTextNode _compenationAmount;
        protected ContainerNode _coins;

        public CompensationMinigameScreen(ContainerNode node, Game game, IDispatcher dispatcher, IUiControlFactory controlFactory) : base(node)
        {
            _game = game;
            _dispatcher = dispatcher;
            _reelAnimator = new Animator(_game.FramePulse);
            _controlFactory = controlFactory;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Both handlers are hooked here, so the reel spins whenever the slot machine enters
            // its spin state, and the win is handled when the container finishes its close state.
            _reel = new LinearLayout(_game, LinearLayout.Direction.Horizontal);
            var spinState = _slotMachine.StateMachine.FindStateById(States.Spin);
            spinState.EnterAction.Beginning += OnMinigameInitialized;
            _spinDuration = spinState.EnterAction.DurationInMilliseconds;
            var finishState = _animContainer.StateMachine.FindStateById(States.CloseCompensationMinigame);
            finishState.EnterAction.Done += OnMinigameFinished;

            _collectButton.Clicked += OnCloseBtnClicked;
        }

        private void OnCloseBtnClicked()
        {
            // Hides the tier label first, then starts the popup's hide state. The screen closes
            // only when that hide animation reports Done.
            HideWinLable();

            CompensationPopup_Hide();

            _compensationPopup.StateMachine
                .FindStateById(States.Hide).EnterAction
                .Done += () => Close(Unit.Nothing);
        }

        private void OnMinigameFinished()
        {
            // JP and x25 wins skip the compensation popup entirely and close as soon as the
            // closing animation ends.
            if (_winInfo.WinType == JackpotWinType.JP || _winInfo.WinType == JackpotWinType.x25)
            {
                Close(Unit.Nothing);
                return;
            }

            // Example: WinAmount 300 and WinValue 3 give a ticket value of 100.
            double ticketValue = _winInfo.WinAmount / _winInfo.WinValue;

            _compenationAmount.TextRenderer.Text = _winInfo.WinAmount.ToCommaSeparatedString();
            // The node's current text serves as the format template, with {0} as value, {1} as
            // ticket value and {2} as amount. It is overwritten with the result, so the
            // placeholders exist only for the first call.
            _totalWinAmount.TextRenderer.Text = string.Format(_totalWinAmount.TextRenderer.Text,
                _winInfo.WinValue.ToCommaSeparatedString(),
                ticketValue.ToCommaSeparatedString(),
                _winInfo.WinAmount.ToCommaSeparatedString()
            );


            // Chooses the label tier: x01–x03 use Sweet, x05/x07 use Awesome, and x10–x15 use
            // Fantastic.
            switch (_winInfo.WinType)
            {
                case JackpotWinType.x01:
                case JackpotWinType.x02:
                case JackpotWinType.x03:
                    ShowWinLable = CompensationPopup_SweetShow;
                    HideWinLable = CompensationPopup_SweetHide;
                    break;
                case JackpotWinType.x05:
                case JackpotWinType.x07:
                    ShowWinLable = CompensationPopup_AwesomeShow;
                    HideWinLable = CompensationPopup_AwesomeHide;
                    break;
                case JackpotWinType.x10:
                case JackpotWinType.x12:
                case JackpotWinType.x15:
                    ShowWinLable = CompensationPopup_FantasticShow;
                    HideWinLable = CompensationPopup_FantacticHide;
                    break;
            }

            ShowWinLable();
            CompensationPopup_Show();
        }

        /// <summary>
        /// async void because it is attached as an event handler. It only starts the reel tween.
        /// </summary>
        private async void OnMinigameInitialized()
        {
            await RunReelAsync();
        }

        /// <summary>
        /// Must run after OnInitialize, because it uses _reel, and before the spin state is
        /// entered, because it sets _winItemPosition. An empty reelValues array switches to a
        /// random reel.
        /// </summary>
        public void Initialize(JackpotWinInfo[] reelValues, JackpotWinInfo winInfo)
        {
            _winInfo = winInfo;
            if (reelValues.Length != 0)
            {
                AddItemsToReelFromResponse(reelValues);
            }
            else
            {
                AddRandomItemsToReel();
            }

            // Runs on the game thread after the icon additions queued above. It depends on them
            // having run, because it reads the child count and the measured _reelItemSize.
            _dispatcher.ToGameThreadAsync(() =>
            {
                // Example: slot width 500 and icon width 100 give 5 visible icons. With 99 icons
                // already on the reel, winItemIndex is 99 - 5/2 = 97.
                var visibleSlotCounts = _slot.BoundingRect.Width / _reelItemSize;
                int winItemIndex = _reel.Children.Count - visibleSlotCounts / 2;
                InsertWinItem(winInfo, winItemIndex);

                // Queued again so that Layout sees the inserted win icon, which is itself added in
                // a separate queued callback.
                _dispatcher.ToGameThreadAsync(() =>
                {
                    _reel.Layout();
                    // Example: 100 icons of width 100 make the reel 10000 wide. Stopping at 10000
                    // - 500 = 9500 shows icons 95–99, which puts index 97, the win icon, in the
                    // centre.
                    _winItemPosition = _reel.BoundingRect.Width - visibleSlotCounts * _reelItemSize;
                    _slot.AddChild(_reel);
                });
            });
        }

        private void InsertWinItem(JackpotWinInfo winInfo, int winItemIndex)
        {
            // x25 has no icon of its own and reuses the JP icon, as do both filler builders below.
            var name = winInfo.WinType == JackpotWinType.x25 ? JackpotWinType.JP.ToString() : winInfo.WinType.ToString();
            AddObjectToReel(name, winItemIndex);
        }

        private void AddItemsToReelFromResponse(JackpotWinInfo[] reelValues)
        {
            for (int i = 0; i < reelValues.Length - 1; i++)
            {
                var name = reelValues[i].WinType == JackpotWinType.x25 ? JackpotWinType.JP.ToString() : reelValues[i].WinType.ToString();
                AddObjectToReel(name);
            }
        }

        private void AddRandomItemsToReel()
        {
            // Each enum name has the same chance of being picked, including JP and x25, which both
            // show as the JP icon.
            var names = Enum.GetNames(typeof(JackpotWinType));
            var random = new Random();
            for (int i = 0; i < MaxReelItemCounts - 1; i++)
            {
                int randomIndex = random.Next(0, names.Length);
                string winType = names[randomIndex];

                var name = winType == JackpotWinType.x25.ToString() ? JackpotWinType.JP.ToString() : names[randomIndex];
                AddObjectToReel(name);
            }
        }

        /// <summary>
        /// Index 0 means append, so an icon can never be inserted at the front. The icon is created
        /// on the game thread, and its width is captured only for the first icon created.
        /// </summary>
        private void AddObjectToReel(string name, int index = 0)
        {
            _dispatcher.ToGameThreadAsync(() =>
            {
                var compensation = LoadWinItem(name);
                if (_reelItemSize == 1)
                {
                    _reelItemSize = compensation.BoundingRect.Width;
                }

                if (index == 0)
                {
                    _reel.Add(compensation);
                }
                else
                {
                    _reel.Insert(index, compensation);
                }
            });
        }

        /// <summary>
        /// Tweens from the reel's current X to _winItemPosition over _spinDuration with sine
        /// ease-in-out. Each step writes the negated value, so the reel slides left.
        /// </summary>
        private Task RunReelAsync()
        {
            return _reelAnimator.CustomInterpolationAsync<float>(
                _spinDuration,
                _reel.TransformModel.Position.X,
                _winItemPosition,
                x =>
                {
                    _reel.TransformModel.Position = new Vector2D(-x, _reel.TransformModel.Position.Y);
                },
                MathHelper.LinearInterpolation,
                x => Sine.EaseInOut(x)
            );
        }

        private JackpotCompensationIconUIControl LoadWinItem(string type)
        {
            return _controlFactory.CreateAndInitialize<JackpotCompensationIconUIControl>(type);
        }

        public override bool OnNavigateBack() => true;

        /// <summary>
        /// Empties the reel and disposes the animator after the base dispose. It also drops
        /// MinigameFinished subscribers so they are not kept alive by this screen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _reel?.RemoveAllChildren();
            _reelAnimator?.Dispose();
            _reel = null;

            MinigameFinished = null;
        }

        public override void Close()
        {
        }

        /// <summary>
        /// Each method below sends exactly one event id from States to the state machine of a named
        /// scene node. The ids have to match the states defined in the scene resource.
        /// </summary>
        public void AnimContainer_Init()
        {
            _animContainer.StateMachine.SendEvent(States.Init);
        }
        public void AnimContainer_VideoEffectOn()
        {
            _animContainer.StateMachine.SendEvent(States.VideoEffectOn);
        }
        public void AnimContainer_CloseCompensationMinigame()
        {
            _animContainer.StateMachine.SendEvent(States.CloseCompensationMinigame);
        }
        public void AnimContainer_Static()
        {
            _animContainer.StateMachine.SendEvent(States.Static);
        }
        public void AnimContainer_Hide()
        {
            _animContainer.StateMachine.SendEvent(States.Hide);
        }
        public void AnimContainer_SparklesOn()
        {
            _animContainer.StateMachine.SendEvent(States.SparklesOn);
        }
        public void AnimContainer_SparklesOff()
        {
            _animContainer.StateMachine.SendEvent(States.SparklesOff);
        }
        public void AnimContainer_FrameBlicksOn()
        {
            _animContainer.StateMachine.SendEvent(States.FrameBlicksOn);
        }
        public void AnimContainer_FrameBlicksOff()
        {
            _animContainer.StateMachine.SendEvent(States.FrameBlicksOff);
        }
        public void AnimContainer_InitRing()
        {
            _animContainer.StateMachine.SendEvent(States.InitRing);
        }
        public void AnimContainer_RingLightsIn()
        {
            _animContainer.StateMachine.SendEvent(States.RingLightsIn);
        }
        public void AnimContainer_Dynamic()
        {
            _animContainer.StateMachine.SendEvent(States.Dynamic);
        }
        public void AnimContainer_ShowCorners()
        {
            _animContainer.StateMachine.SendEvent(States.ShowCorners);
        }
        public void AnimContainer_HideCorners()
        {
            _animContainer.StateMachine.SendEvent(States.HideCorners);
        }
        public void AnimContainer_BackRaysOn()
        {
            _animContainer.StateMachine.SendEvent(States.BackRaysOn);
        }
        public void AnimContainer_BackRaysOff()
        {
            _animContainer.StateMachine.SendEvent(States.BackRaysOff);
        }
        public void SlotMachine_Init()
        {
            _slotMachine.StateMachine.SendEvent(States.Init);
        }
        public void SlotMachine_Spin()
        {
            _slotMachine.StateMachine.SendEvent(States.Spin);
        }
        public void SlotMachine_SpinStop()
        {
            _slotMachine.StateMachine.SendEvent(States.SpinStop);
        }
        public void SlotMachine_Hide()
        {
            _slotMachine.StateMachine.SendEvent(States.Hide);
        }
        public void CompensationPopup_Init()
        {
            _compensationPopup.StateMachine.SendEvent(States.Init);
        }
        public void CompensationPopup_Show()
        {
            _compensationPopup.StateMachine.SendEvent(States.Show);
        }
        public void CompensationPopup_Hide()
        {
            _compensationPopup.StateMachine.SendEvent(States.Hide);
        }
        public void CompensationPopup_CloseCompensationPopup()
        {
            _compensationPopup.StateMachine.SendEvent(States.CloseCompensationPopup);
        }
        public void CompensationPopup_AwesomeShow()
        {
            _compensationPopup.StateMachine.SendEvent(States.AwesomeShow);
        }
        public void CompensationPopup_AwesomeHide()
        {
            _compensationPopup.StateMachine.SendEvent(States.AwesomeHide);
        }
        public void CompensationPopup_SweetShow()
        {
            _compensationPopup.StateMachine.SendEvent(States.SweetShow);
        }
        public void CompensationPopup_SweetHide()
        {
            _compensationPopup.StateMachine.SendEvent(States.SweetHide);
        }
        public void CompensationPopup_FantasticShow()
        {
            _compensationPopup.StateMachine.SendEvent(States.FantasticShow);
        }
        public void CompensationPopup_FantacticHide()
        {
            _compensationPopup.StateMachine.SendEvent(States.FantacticHide);
        }
        public void CollectButton_Up()
        {
            _collectButton.StateMachine.SendEvent(States.Up);
        }
        public void Sounds_Init1()
        {
            _sounds.StateMachine.SendEvent(States.Init1);
        }
        public void Sounds_VoiceOverOn()
        {
            _sounds.StateMachine.SendEvent(States.VoiceOverOn);
        }
        public void Sounds_VoiceOverOff()
        {
            _sounds.StateMachine.SendEvent(States.VoiceOverOff);
        }
        public void Sounds_Init2()
        {
            _sounds.StateMachine.SendEvent(States.Init2);
        }
        public void Sounds_End()
        {
            _sounds.StateMachine.SendEvent(States.End);
        }
        public void Sounds_Init3()
        {
            _sounds.StateMachine.SendEvent(States.Init3);
        }
        public void Sounds_ElementsOn()
        {
            _sounds.StateMachine.SendEvent(States.ElementsOn);
        }
        public void Sounds_ElementsOff()
        {
            _sounds.StateMachine.SendEvent(States.ElementsOff);
        }
        public void Sounds_Init4()
        {
            _sounds.StateMachine.SendEvent(States.Init4);
        }
        public void Sounds_NumbersMoveOn()
        {
            _sounds.StateMachine.SendEvent(States.NumbersMoveOn);
        }
        public void Sounds_NumbersMoveOff()
        {
            _sounds.StateMachine.SendEvent(States.NumbersMoveOff);
        }
        public void Sounds_Init5()
        {
            _sounds.StateMachine.SendEvent(States.Init5);
        }
        public void Sounds_NumbersExplodeOn()
        {
            _sounds.StateMachine.SendEvent(States.NumbersExplodeOn);
        }
        public void Sounds_NumbersExplodeOff()
        {
            _sounds.StateMachine.SendEvent(States.NumbersExplodeOff);
        }

        /// <summary>
        /// The lookups are nested: the slot and popup nodes are searched inside AnimContainer, and
        /// their children inside those. Any id missing from the scene leaves the field null.
        /// </summary>
        protected override void InitializeComponents()
        {
            _animContainer = _sceneObject.FindById<ControlNode>("AnimContainer");
            _slotMachine = _animContainer.FindById<ControlNode>("slotMachine");
            _compensationPopup = _animContainer.FindById<ControlNode>("compensationPopup");
            _sounds = _animContainer.FindById<ControlNode>("sounds");
            _slot = _slotMachine.FindById<ContainerNode>("slot");
            _totalWinAmount = _compensationPopup.FindById<BitmapTextNode>("totalWinAmount");
            _collectButton = _compensationPopup.FindById<ButtonNode>("collectButton");
            _compenationAmount = _compensationPopup.FindById<BitmapTextNode>("compenationAmount");
            _coins = _compensationPopup.FindById<ContainerNode>("coins");
            base.InitializeComponents();
        }

        #region FSM

        /// <summary>
        /// Event and state ids as written in the scene's state machines. Spin,
        /// CloseCompensationMinigame and Hide are also looked up as states in OnInitialize and
        /// OnCloseBtnClicked.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string VideoEffectOn = "video_effect_on";
            public const string CloseCompensationMinigame = "close_compensation_minigame";
            public const string Static = "static";
            public const string Hide = "hide";
            public const string SparklesOn = "sparkles_on";
            public const string SparklesOff = "sparkles_off";
            public const string FrameBlicksOn = "frame_blicks_on";
            public const string FrameBlicksOff = "frame_blicks_off";
            public const string InitRing = "init_ring";
            public const string RingLightsIn = "ring_lights_in";
            public const string Dynamic = "dynamic";
            public const string ShowCorners = "show_corners";
            public const string HideCorners = "hide_corners";
            public const string BackRaysOn = "back_rays_on";
            public const string BackRaysOff = "back_rays_off";
            public const string Spin = "spin";
            public const string SpinStop = "spin_stop";
            public const string Show = "show";
            public const string CloseCompensationPopup = "close_compensation_popup";
            public const string AwesomeShow = "awesome_show";
            public const string AwesomeHide = "awesome_hide";
            public const string SweetShow = "sweet_show";
            public const string SweetHide = "sweet_hide";
            public const string FantasticShow = "fantastic_show";
            public const string FantacticHide = "fantactic_hide";
            public const string Up = "up";
            public const string Init1 = "init1";
            public const string VoiceOverOn = "voice_over_on";
            public const string VoiceOverOff = "voice_over_off";
            public const string Init2 = "init2";
            public const string End = "end";
            public const string Init3 = "init3";
            public const string ElementsOn = "elements_on";
            public const string ElementsOff = "elements_off";
            public const string Init4 = "init4";
            public const string NumbersMoveOn = "numbers_move_on";
            public const string NumbersMoveOff = "numbers_move_off";
            public const string Init5 = "init5";
            public const string NumbersExplodeOn = "numbers_explode_on";
            public const string NumbersExplodeOff = "numbers_explode_off";
        }

        #endregion
    }
}
