/*
 * Runs a daily bonus wheel popup. It caches the scene nodes, puts the server's segment amounts on
 * the wheel and plays a timed intro. It then spins through a RotationController, either when the
 * player taps the spin button or automatically, and stops on the winning segment once the result
 * arrives. Show must run first, because it fills the segment list and schedules the spin. The
 * owner must pump Update every frame while the wheel turns, and may call FinishWithSegmentAsync
 * only after Spin has created the controller. Each async step re-checks IsDisposed after an await,
 * because the popup can close mid-sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.DailyBonus;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.DailyBonus;
using Slots.Common.Entities.Lobby.UserInfo;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using XLog;

namespace ZALVETIA.Common.UserInterface.DailyBonus
{
    [SceneResource("DailyBonus/BonusWheel/scene.object")]
    public class DailyBonusScreen : PopupV3Layout<Unit>, IDailyBonusScreen
    {
        #region Fields

        /// <summary>
        /// Writes only debug lines with the scene object's position and origin, at initialize and
        /// when the score bar is shown.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DailyBonusScreen));
        /// <summary>
        /// Stays null until the first Spin. Update skips it through the null-conditional call, so
        /// frames before the spin do nothing, and FinishWithSegmentAsync calls it directly.
        /// </summary>
        private RotationController _rotationController;

        /// <summary>
        /// Wall-clock time that Spin records just after the rotation starts. FinishWithSegmentAsync
        /// measures elapsed time against it.
        /// </summary>
        private DateTime _spinStartTime;
        /// <summary>
        /// Lower bound on how long the wheel turns. If the result comes 1.2 s after the spin,
        /// FinishWithSegmentAsync waits another 3.8 s before stopping.
        /// </summary>
        private readonly TimeSpan _minimumRotationDuration = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Segments in wheel order after Show's swaps. Index i is the text of the node "sector"+i,
        /// and it is also the index passed to StopAsync, so labels and stop position stay in line.
        /// </summary>
        private List<DailyBonusSegment> _dailyBonusSegments;
        /// <summary>
        /// Both the spin button and Show's auto-spin timer call Spin. This flag lets only the first
        /// call start the rotation and raise SpinBtnClicked.
        /// </summary>
        private bool _alreadySpinned;

        /// <summary>
        /// Event names sent to the state machines of the scene's control nodes. Each animation
        /// method below sends exactly one of them.
        /// </summary>
        public static class States
        {
            public const string WheelHide = "wheel_hide";
            public const string WheelShow = "wheel_show";
            public const string Default = "default";
            public const string Win = "win";
            public const string Init = "init";
            public const string Sector1 = "sector1";
            public const string Sector2 = "sector2";
            public const string Sector3 = "sector3";
            public const string Sector4 = "sector4";
            public const string Sector5 = "sector5";
            public const string Sector6 = "sector6";
            public const string Sector7 = "sector7";
            public const string Sector8 = "sector8";
            public const string Sector9 = "sector9";
            public const string Sector10 = "sector10";
            public const string Sector11 = "sector11";
            public const string Sector12 = "sector12";
            public const string Sector13 = "sector13";
            public const string Sector14 = "sector14";
            public const string Sector15 = "sector15";
            public const string Hide = "hide";
            public const string StartBlink = "start_blink";
            public const string Up = "up";
            public const string Anim = "anim";
            public const string ArrowHide = "arrow_hide";
            public const string ArrowAppearance = "arrow_appearance";
            public const string OffSound = "off_sound";
            public const string OnSound = "on_sound";
            public const string BarHide = "bar_hide";
            public const string BarUp = "bar_up";
            public const string BarDown = "bar_down";
            public const string Day1 = "day1";
            public const string Day2 = "day2";
            public const string Day3 = "day3";
            public const string Day4 = "day4";
            public const string Day5 = "day5";
            public const string ScoreBarHide = "score_bar_hide";
            public const string ScoreBarUp = "score_bar_up";
            public const string ScoreBarMultiplierUp = "score_bar_multiplier_up";
            public const string Show = "show";
            public const string HouseBonus = "houseBonus";
            public const string Dis = "dis";
        }

        #region Caching

        #region Machines

        /// <summary>
        /// Top-level state-machine nodes, found directly under the scene object. Most other nodes
        /// are looked up beneath them.
        /// </summary>
        protected ControlNode _wheelStates;
        protected ControlNode _multiplierBarState;
        protected ControlNode _scoreBarStates;

        #endregion

        #region Nodes

        protected ContainerNode _wheel;
        protected ControlNode _multiplierBar;
        protected ControlNode _sunAnim;
        protected ContainerNode _scoreBar;
        protected ControlNode _coinsAnim;
        protected ControlNode _winParticles;
        protected ControlNode _sectors;
        protected SpriteNode _lug;
        protected ButtonNode _spinButton;
        protected ControlNode _lightsInterior;
        protected ControlNode _logo;
        protected ControlNode _arrow;
        protected ControlNode _soundLug;
        protected ContainerNode _biggerIsBetterIndicator;
        protected ContainerNode _dayPanel;
        protected ContainerNode _dailyBonus;
        protected ContainerNode _friendsBonus;
        protected ButtonNode _houseBonusBtn;
        protected ContainerNode _totalScore;
        protected CheckBoxNode _collectCheckbox;
        protected ContainerNode _multiplierBonus;
        protected BitmapTextNode _sector0;
        protected BitmapTextNode _sector1;
        protected BitmapTextNode _sector2;
        protected BitmapTextNode _sector3;
        protected BitmapTextNode _sector4;
        protected BitmapTextNode _sector5;
        protected BitmapTextNode _sector6;
        protected BitmapTextNode _sector7;
        protected BitmapTextNode _sector8;
        protected BitmapTextNode _sector9;
        protected BitmapTextNode _sector10;
        protected BitmapTextNode _sector11;
        protected BitmapTextNode _sector12;
        protected BitmapTextNode _sector13;
        protected BitmapTextNode _sector14;
        protected ControlNode _blinkingSector;
        protected ColorCorrectionNode _sectorDay5;
        protected BitmapTextNode _dailyTxt;
        protected BitmapTextNode _friendsTxt;
        protected BitmapTextNode _statusBenefitText;
        protected BitmapTextNode _lantavexBonusText;
        protected BitmapTextNode _houseBonusTxt;
        protected BitmapTextNode _totalText;
        protected BitmapTextNode _multiplierTxt;
        protected BitmapTextNode _sectorDay5MultiplierTxt;

        #endregion

        #endregion
        /// <summary>
        /// BonusCollected fires after the collect animation, Canceled on back navigation, and
        /// SpinBtnClicked on the first spin, whether tapped or automatic.
        /// </summary>
        public event Action BonusCollected;
        public event Action Canceled;
        public event Action SpinBtnClicked;

        #endregion
        /// <summary>
        /// Reads and writes the visibility of the BiggerIsBetterIndicator node on the wheel.
        /// </summary>
        public bool BibIndicatorVisible
        {
            get { return _biggerIsBetterIndicator.Visible; }
            set { _biggerIsBetterIndicator.Visible = value; }
        }

        /// <summary>
        /// Write-only switch that shows exactly one of the two texts on the house bonus button.
        /// Passing true shows the status benefit text and hides the other.
        /// </summary>
        public bool IsStatusBenefitsMode
        {
            set
            {
                _lantavexBonusText.Visible = !value;
                _statusBenefitText.Visible = value;
            }
        }

        public DailyBonusScreen(ContainerNode rootNode) :
            base(rootNode)
        {
        }

        /// <summary>
        /// Wires the spin button and the collect checkbox. Touch on the spin button stays off until
        /// Show's bar-up step, so the player cannot spin before the labels and intro are in place.
        /// The nodes used here must already be set by InitializeComponents.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _spinButton.Clicked += OnSpinButtonClicked;
            _spinButton.AcceptTouch = false;

            _collectCheckbox.Clicked += CollectCheckboxOnClicked;

            Log.Debug($"Initialized Position={_sceneObject.TransformModel.Position}, Origin={_sceneObject.TransformModel.Origin}");
        }

        /// <summary>
        /// Turns off touch first so repeated taps cannot replay the sequence. It then starts the
        /// coin animation and awaits the sun's show event. BonusCollected is raised only if the
        /// popup was not disposed during that wait. Being async void, it surfaces no errors to any
        /// caller.
        /// </summary>
        private async void CollectCheckboxOnClicked()
        {
            _collectCheckbox.AcceptTouch = false;

            CoinsAnim_Show();
            await _sunAnim.PostStateMachineEventAsync(States.Show);

            if (IsDisposed) return;
            BonusCollected?.Invoke();
        }

        /// <summary>
        /// Fills and reveals the score bar. A friendsCount of -1 leaves the daily text untouched
        /// here, and any negative count also skips the friends text in SetScoreBarValues. So -2
        /// still writes the daily text but not the friends text. A multiplier above 1 (say 2) picks
        /// the multiplier variant of the bar; 1 or 0 picks the plain one.
        /// </summary>
        public void ShowScoreBar(long dailyBonusAmount,
                                  long friendsBonusAmount,
                                  long friendsCount,
                                  long houseBonusAmount,
                                  long housePercent,
                                  int multiplier,
                                  long totalWinAmount)
        {
            HouseBonusBtn_HouseBonus();

            if (friendsCount != -1)
            {
                _dailyTxt.TextRenderer.Text = dailyBonusAmount.ToShortenedString(digits: 4, digitsFloor: 2);
            }

            SetScoreBarValues(dailyBonusAmount,
                              friendsBonusAmount,
                              friendsCount,
                              houseBonusAmount,
                              housePercent,
                              multiplier,
                              totalWinAmount);

            Log.Debug($"Showing, Position={_sceneObject.TransformModel.Position}, Origin={_sceneObject.TransformModel.Origin}");

            if (multiplier > 1)
            {
                ScoreBarStates_ScoreBarMultiplierUp();
                return;
            }
            ScoreBarStates_ScoreBarUp();
        }

        /// <summary>
        /// Writes the text fields without playing any animation. Amounts are shortened with at most
        /// 4 digits and a floor of 2. The multiplier is plain integer text, and a negative
        /// friendsCount keeps the old friends value.
        /// </summary>
        public void SetScoreBarValues(long dailyBonusAmount,
                                      long friendsBonusAmount,
                                      long friendsCount,
                                      long houseBonusAmount,
                                      long housePercent,
                                      int multiplier,
                                      long totalWinAmount)
        {
            if (friendsCount >= 0)
            {
                _friendsTxt.TextRenderer.Text = friendsBonusAmount.ToShortenedString(digits: 4, digitsFloor: 2);
            }

            _houseBonusTxt.TextRenderer.Text = houseBonusAmount.ToShortenedString(digits: 4,
                                                                                   digitsFloor: 2);
            _multiplierTxt.TextRenderer.Text = multiplier.ToString();
            _totalText.TextRenderer.Text = totalWinAmount.ToShortenedString(digits: 4, digitsFloor: 2);
        }

        /// <summary>
        /// Must be called every frame by the owner, because the rotation only advances through this
        /// call. After disposal it does nothing.
        /// </summary>
        public void Update(GameTime time)
        {
            if (IsDisposed)
            {
                return;
            }
            _rotationController?.Update(time);
        }

        /// <summary>
        /// Ends the spin once the server result is known. It pads the turn up to the 5 s minimum,
        /// finds where the winning segment sits in the reordered list, and awaits the stop at that
        /// index. If the popup survived, it then plays the win lights, blink and particles and
        /// shows the score bar with the win amounts.
        /// </summary>
        public async Task FinishWithSegmentAsync(DailyBonusWinInfo winInfo)
        {
            // Uses DateTime.Now, the same clock Spin used to record the start, so the two subtract
            // cleanly.
            TimeSpan rotationDuration = DateTime.Now - _spinStartTime;
            if (rotationDuration < _minimumRotationDuration)
            {
                await GameTimer.Wait(_minimumRotationDuration - rotationDuration);
            }
            
            // First throws InvalidOperationException if no segment has the winning id. The index
            // is taken after Show's swaps, so the wheel stops on the sector that shows that
            // amount.
            int segmentIndex = _dailyBonusSegments.IndexOf(_dailyBonusSegments.First(i => i.Id == winInfo.SegmentId));
            await _rotationController.StopAsync(segmentIndex);

            if (IsDisposed)
            {
                return;
            }
            
            Log.Debug("FinishWithSegmentAsync, StopAsync completed");

            LightsInterior_Win();
            BlinkingSector_StartBlink();
            WinParticles_Win();
            ShowScoreBar(winInfo.DailyBonusAmount,
                         winInfo.FriendsBonusAmount,
                         winInfo.FriendsCount,
                         winInfo.HouseBonusAmount,
                         winInfo.HousePercent,
                         winInfo.Multiplier,
                         winInfo.TotalWinAmount);
        }

        /// <summary>
        /// Back navigation only raises Canceled and returns true. No hide animation is started
        /// here.
        /// </summary>
        public override bool OnNavigateBack()
        {
            Canceled?.Invoke();
            return true;
        }

        /// <summary>
        /// Sets up the wheel and runs the intro on a timeline relative to the call. The arrow
        /// appears at 0.5 s, the bar rises and the spin button turns on at 2.3 s, and the wheel
        /// spins on its own at 12.3 s unless the player already did. Being async void, the caller
        /// cannot await it or see its exceptions.
        /// </summary>
        public async void Show(DailyBonusInfoResponse dailyBonusInfo, ICurrentUserInfo userInfo)
        {
            TimeSpan arrowAppearanceDelay = TimeSpan.FromMilliseconds(500);
            TimeSpan barUpDelay = TimeSpan.FromMilliseconds(1800);
            TimeSpan spinDelay = TimeSpan.FromMilliseconds(10000);

            _dailyBonusSegments = dailyBonusInfo.Segments;
            _sectorDay5MultiplierTxt.TextRenderer.Text = userInfo.DailyBonusMultiplier.ToString();
            // Counters 0 to 4 map to the day1 to day5 states. Any other counter sends no day
            // event, so the bar keeps its current state.
            switch (userInfo.DailyBonusCounter)
            {
                case 0:
                    MultiplierBar_Day1();
                    break;
                case 1:
                    MultiplierBar_Day2();
                    break;
                case 2:
                    MultiplierBar_Day3();
                    break;
                case 3:
                    MultiplierBar_Day4();
                    break;
                case 4:
                    MultiplierBar_Day5();
                    break;
            }
            WheelStates_WheelShow();

            // Takes the indexes of the two largest win amounts. Since the ordering is stable, ties
            // keep the lower index first. Needs at least 2 segments for maxIndexes[1], and at
            // least 6 because slot 5 is written.
            List<int> maxIndexes = GetMaxIndexes(_dailyBonusSegments.Select(x => x.WinAmount), 2).ToList();

            // The largest amount goes to slot 0, the second largest to slot 5. If the second
            // largest started at slot 0, the first swap moved it to maxIndexes[0], so its index is
            // remapped. Example: amounts [900, 100, 1000, …] give [2, 0]. Swapping 2 and 0 puts
            // 1000 first and 900 at slot 2; the index is remapped to 2, and the next swap moves
            // 900 to slot 5.
            SwapSegments(maxIndexes[0], 0);
            if (maxIndexes[1] == 0)
            {
                maxIndexes[1] = maxIndexes[0];
            }
            SwapSegments(maxIndexes[1], 5);

            // Writes one label per segment, sector0 upward, in the final wheel order. Each amount
            // is shortened and shown through the "{#.##}" format.
            for (var i = 0; i < _dailyBonusSegments.Count; i++)
            {
                _sectors.FindById<BitmapTextNode>("sector" + i).TextRenderer.Text =
                    _dailyBonusSegments[i].WinAmount.ToShortenedString(digits: 4, digitsFloor: 2, format: "{#.##}");
            }

            // Each wait is followed by a disposal check, so a popup closed during the intro stops
            // touching its nodes.
            await GameTimer.Wait(arrowAppearanceDelay);

            if (IsDisposed)
            {
                return;
            }
            Arrow_ArrowAppearance();

            await GameTimer.Wait(barUpDelay);

            if (IsDisposed)
            {
                return;
            }
            MultiplierBarState_BarUp();
            // Spinning becomes possible at the same moment the multiplier bar rises.
            _spinButton.AcceptTouch = true;

            await GameTimer.Wait(spinDelay);

            if (IsDisposed)
            {
                return;
            }
            // Automatic spin after the idle delay. If the player already tapped, the
            // _alreadySpinned guard turns this into a no-op.
            Spin();
        }

        #region Wheel Segments

        /// <summary>
        /// Swaps two entries of _dailyBonusSegments in place. Equal indexes leave the list
        /// unchanged.
        /// </summary>
        private void SwapSegments(int index1, int index2)
        {
            var tmp = _dailyBonusSegments[index1];
            _dailyBonusSegments[index1] = _dailyBonusSegments[index2];
            _dailyBonusSegments[index2] = tmp;
        }

        /// <summary>
        /// Pairs each value with its original position, sorts by value descending, and returns up
        /// to maxIndexesToTake positions. With fewer values than requested, it returns fewer
        /// indexes.
        /// </summary>
        private IEnumerable<int> GetMaxIndexes(IEnumerable<long> values, int maxIndexesToTake)
        {
            return values.Select((item, index) => new { item, index })
                    .OrderByDescending(x => x.item)
                    .Select(x => x.index)
                    .Take(maxIndexesToTake);
        }

        #endregion

        #region Spin

        private void OnSpinButtonClicked()
        {
            Spin();
        }

        /// <summary>
        /// Builds a rotation controller that turns the sectors, lug and blinking sector together
        /// through rotateable adapters, and passes it FramePulse. Each lug collision triggers the
        /// lug sound. The start time is recorded after Start so FinishWithSegmentAsync can measure
        /// the turn. The arrow hides, the bar drops and the button animates before SpinBtnClicked
        /// is raised.
        /// </summary>
        private void Spin()
        {
            if (_alreadySpinned)
            {
                return;
            }
            _alreadySpinned = true;
            _rotationController = new RotationController(
                new SceneObjectRotateableAdapter(_sectors),
                new SceneObjectRotateableAdapter(_lug),
                new SceneObjectRotateableAdapter(_blinkingSector),
                FramePulse);

            _rotationController.CollidedWithLug += SoundLug_OnSound;
            _rotationController.Start();

            _spinStartTime = DateTime.Now;

            Arrow_ArrowHide();
            MultiplierBarState_BarDown();
            SpinButton_Anim();

            SpinBtnClicked?.Invoke();
        }

        #endregion

        #region Animations

        /// <summary>
        /// Each method below sends one named event to one node's state machine. What the event does
        /// is defined by that node's state machine in the scene.
        /// </summary>
        public void WheelStates_WheelHide()
        {
            _wheelStates.StateMachine.SendEvent(States.WheelHide);
        }

        public void WheelStates_WheelShow()
        {
            _wheelStates.StateMachine.SendEvent(States.WheelShow);
        }

        public void WinParticles_Default()
        {
            _winParticles.StateMachine.SendEvent(States.Default);
        }

        public void WinParticles_Win()
        {
            _winParticles.StateMachine.SendEvent(States.Win);
        }

        public void Sectors_Init()
        {
            _sectors.StateMachine.SendEvent(States.Init);
        }

        public void Sectors_Sector1()
        {
            _sectors.StateMachine.SendEvent(States.Sector1);
        }

        public void Sectors_Sector2()
        {
            _sectors.StateMachine.SendEvent(States.Sector2);
        }

        public void Sectors_Sector3()
        {
            _sectors.StateMachine.SendEvent(States.Sector3);
        }

        public void Sectors_Sector4()
        {
            _sectors.StateMachine.SendEvent(States.Sector4);
        }

        public void Sectors_Sector5()
        {
            _sectors.StateMachine.SendEvent(States.Sector5);
        }

        public void Sectors_Sector6()
        {
            _sectors.StateMachine.SendEvent(States.Sector6);
        }

        public void Sectors_Sector7()
        {
            _sectors.StateMachine.SendEvent(States.Sector7);
        }

        public void Sectors_Sector8()
        {
            _sectors.StateMachine.SendEvent(States.Sector8);
        }

        public void Sectors_Sector9()
        {
            _sectors.StateMachine.SendEvent(States.Sector9);
        }

        public void Sectors_Sector10()
        {
            _sectors.StateMachine.SendEvent(States.Sector10);
        }

        public void Sectors_Sector11()
        {
            _sectors.StateMachine.SendEvent(States.Sector11);
        }

        public void Sectors_Sector12()
        {
            _sectors.StateMachine.SendEvent(States.Sector12);
        }

        public void Sectors_Sector13()
        {
            _sectors.StateMachine.SendEvent(States.Sector13);
        }

        public void Sectors_Sector14()
        {
            _sectors.StateMachine.SendEvent(States.Sector14);
        }

        public void Sectors_Sector15()
        {
            _sectors.StateMachine.SendEvent(States.Sector15);
        }

        public void BlinkingSector_Hide()
        {
            _blinkingSector.StateMachine.SendEvent(States.Hide);
        }

        public void BlinkingSector_StartBlink()
        {
            _blinkingSector.StateMachine.SendEvent(States.StartBlink);
        }

        public void SpinButton_Up()
        {
            _spinButton.StateMachine.SendEvent(States.Up);
        }

        public void SpinButton_Anim()
        {
            _spinButton.StateMachine.SendEvent(States.Anim);
        }

        public void LightsInterior_Default()
        {
            _lightsInterior.StateMachine.SendEvent(States.Default);
        }

        public void LightsInterior_Win()
        {
            _lightsInterior.StateMachine.SendEvent(States.Win);
        }

        public void Arrow_ArrowHide()
        {
            _arrow.StateMachine.SendEvent(States.ArrowHide);
        }

        public void Arrow_ArrowAppearance()
        {
            _arrow.StateMachine.SendEvent(States.ArrowAppearance);
        }

        public void SoundLug_OffSound()
        {
            _soundLug.StateMachine.SendEvent(States.OffSound);
        }

        public void SoundLug_OnSound()
        {
            _soundLug.StateMachine.SendEvent(States.OnSound);
        }

        public void MultiplierBarState_BarHide()
        {
            _multiplierBarState.StateMachine.SendEvent(States.BarHide);
        }

        public void MultiplierBarState_BarUp()
        {
            _multiplierBarState.StateMachine.SendEvent(States.BarUp);
        }

        public void MultiplierBarState_BarDown()
        {
            _multiplierBarState.StateMachine.SendEvent(States.BarDown);
        }

        public void MultiplierBar_Day1()
        {
            _multiplierBar.StateMachine.SendEvent(States.Day1);
        }

        public void MultiplierBar_Day2()
        {
            _multiplierBar.StateMachine.SendEvent(States.Day2);
        }

        public void MultiplierBar_Day3()
        {
            _multiplierBar.StateMachine.SendEvent(States.Day3);
        }

        public void MultiplierBar_Day4()
        {
            _multiplierBar.StateMachine.SendEvent(States.Day4);
        }

        public void MultiplierBar_Day5()
        {
            _multiplierBar.StateMachine.SendEvent(States.Day5);
        }

        public void ScoreBarStates_ScoreBarHide()
        {
            _scoreBarStates.StateMachine.SendEvent(States.ScoreBarHide);
        }

        public void ScoreBarStates_ScoreBarUp()
        {
            _scoreBarStates.StateMachine.SendEvent(States.ScoreBarUp);
        }

        public void ScoreBarStates_ScoreBarMultiplierUp()
        {
            _scoreBarStates.StateMachine.SendEvent(States.ScoreBarMultiplierUp);
        }

        public void SunAnim_Hide()
        {
            _sunAnim.StateMachine.SendEvent(States.Hide);
        }

        public void SunAnim_Show()
        {
            _sunAnim.StateMachine.SendEvent(States.Show);
        }

        public void HouseBonusBtn_HouseBonus()
        {
            _houseBonusBtn.StateMachine.SendEvent(States.HouseBonus);
        }

        public void HouseBonusBtn_Up()
        {
            _houseBonusBtn.StateMachine.SendEvent(States.Up);
        }


        public void CollectCheckbox_Up()
        {
            _collectCheckbox.StateMachine.SendEvent(States.Up);
        }

        public void CollectCheckbox_Dis()
        {
            _collectCheckbox.StateMachine.SendEvent(States.Dis);
        }

        public void CoinsAnim_Hide()
        {
            _coinsAnim.StateMachine.SendEvent(States.Hide);
        }

        public void CoinsAnim_Show()
        {
            _coinsAnim.StateMachine.SendEvent(States.Show);
        }

        #endregion

        /// <summary>
        /// Parents are looked up before their children, because each child id is searched only
        /// under its parent node. For example, the sector labels are searched under Sectors, and
        /// Sectors under Wheel. base.InitializeComponents runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _wheelStates = _sceneObject.FindById<ControlNode>("WheelStates");
            _multiplierBarState = _sceneObject.FindById<ControlNode>("MultiplierBarState");
            _scoreBarStates = _sceneObject.FindById<ControlNode>("ScoreBarStates");

            _wheel = _wheelStates.FindById<ContainerNode>("Wheel");
            _multiplierBar = _multiplierBarState.FindById<ControlNode>("MultiplierBar");
            _sunAnim = _scoreBarStates.FindById<ControlNode>("SunAnim");
            _scoreBar = _scoreBarStates.FindById<ContainerNode>("ScoreBar");
            _coinsAnim = _scoreBarStates.FindById<ControlNode>("CoinsAnim");
            _winParticles = _wheel.FindById<ControlNode>("WinParticles");
            _sectors = _wheel.FindById<ControlNode>("Sectors");
            _lug = _wheel.FindById<SpriteNode>("Lug");
            _spinButton = _wheel.FindById<ButtonNode>("SpinButton");
            _lightsInterior = _wheel.FindById<ControlNode>("LightsInterior");
            _logo = _wheel.FindById<ControlNode>("logo");
            _arrow = _wheel.FindById<ControlNode>("Arrow");
            _soundLug = _wheel.FindById<ControlNode>("SoundLug");
            _biggerIsBetterIndicator = _wheel.FindById<ContainerNode>("BiggerIsBetterIndicator");
            _dayPanel = _multiplierBar.FindById<ContainerNode>("DayPanel");
            _dailyBonus = _scoreBar.FindById<ContainerNode>("DailyBonus");
            _friendsBonus = _scoreBar.FindById<ContainerNode>("FriendsBonus");
            _houseBonusBtn = _scoreBar.FindById<ButtonNode>("HouseBonusBtn");
            _totalScore = _scoreBar.FindById<ContainerNode>("TotalScore");
            _collectCheckbox = _scoreBar.FindById<CheckBoxNode>("CollectCheckbox");
            _multiplierBonus = _scoreBar.FindById<ContainerNode>("MultiplierBonus");
            _sector0 = _sectors.FindById<BitmapTextNode>("sector0");
            _sector1 = _sectors.FindById<BitmapTextNode>("sector1");
            _sector2 = _sectors.FindById<BitmapTextNode>("sector2");
            _sector3 = _sectors.FindById<BitmapTextNode>("sector3");
            _sector4 = _sectors.FindById<BitmapTextNode>("sector4");
            _sector5 = _sectors.FindById<BitmapTextNode>("sector5");
            _sector6 = _sectors.FindById<BitmapTextNode>("sector6");
            _sector7 = _sectors.FindById<BitmapTextNode>("sector7");
            _sector8 = _sectors.FindById<BitmapTextNode>("sector8");
            _sector9 = _sectors.FindById<BitmapTextNode>("sector9");
            _sector10 = _sectors.FindById<BitmapTextNode>("sector10");
            _sector11 = _sectors.FindById<BitmapTextNode>("sector11");
            _sector12 = _sectors.FindById<BitmapTextNode>("sector12");
            _sector13 = _sectors.FindById<BitmapTextNode>("sector13");
            _sector14 = _sectors.FindById<BitmapTextNode>("sector14");
            _blinkingSector = _sectors.FindById<ControlNode>("BlinkingSector");
            _sectorDay5 = _dayPanel.FindById<ColorCorrectionNode>("SectorDay5");
            _dailyTxt = _dailyBonus.FindById<BitmapTextNode>("DailyTxt");
            _friendsTxt = _friendsBonus.FindById<BitmapTextNode>("FriendsTxt");
            _statusBenefitText = _houseBonusBtn.FindById<BitmapTextNode>("StatusBenefitText");
            _lantavexBonusText = _houseBonusBtn.FindById<BitmapTextNode>("LantavexBonusText");
            _houseBonusTxt = _houseBonusBtn.FindById<BitmapTextNode>("HouseBonusTxt");
            _totalText = _totalScore.FindById<BitmapTextNode>("TotalText");
            _multiplierTxt = _multiplierBonus.FindById<BitmapTextNode>("MultiplierTxt");
            // The id MultiplierTxt appears under both MultiplierBonus and SectorDay5. Searching
            // under each parent gives two different nodes: the score bar multiplier and the day-5
            // multiplier that Show fills.
            _sectorDay5MultiplierTxt = _sectorDay5.FindById<BitmapTextNode>("MultiplierTxt");

            base.InitializeComponents();
        }
    }
}
