/*
 * Drives the coin dozer popup: InitializeComponents finds its scene nodes by id, and OnInitialize
 * then builds four drop-button wrappers and two tables of chip-inventory states from them.
 * ShowDozerScreenAsync stores the scale, starts the pusher and returns the intro animation task.
 * The pusher and wall animations are built on first use and reused after that. Coin controls on
 * the board are tracked in a dictionary keyed by coin id, and a countdown on the game frame pulse
 * updates the timer text and closes the popup when it completes. Most other members are one-line
 * wrappers that send or post one named event to one node's state machine.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.CoinDozer;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Timer;
// ReSharper disable ForCanBeConvertedToForeach
// ReSharper disable ReplaceWithSingleAssignment.False
// ReSharper disable ReplaceWithSingleAssignment.True
// ReSharper disable MemberCanBeProtected.Global
// ReSharper disable UnusedAutoPropertyAccessor.Local
// ReSharper disable UnusedMember.Global

namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
    [SceneResource("CoinDozer/CoinDozer/screen.object", AsyncStates.NotRequired)]
    public partial class CoinDozerMainPageUiControl : PopupV3Layout<Unit>, IBackgroundSound
    {
        /// <summary>
        /// Highest chip-inventory stage the display can show. It equals the last index of both
        /// state tables, which hold 13 entries each, so SetCoinInventoryBalance clamps any larger
        /// balance to it. A balance of 40 shows stage 12, while the coin text still reads 40.
        /// </summary>
        private const int CoinInventoryMaxDisplaySize = 12;

        /// <summary>
        /// Coin controls currently parented to the board, keyed by the id given to AddCoinUi.
        /// RemoveCoinUi removes by the control's CoinId, so the two must match for an entry to
        /// leave the map.
        /// </summary>
        private readonly Dictionary<string, CoinDozerCoinUiControl> _coinsOnBoard =
            new Dictionary<string, CoinDozerCoinUiControl>();

        /// <summary>
        /// Indexed by balance: entry k sends state Sk, for k from 0 to 12. It is filled in
        /// OnInitialize, so it is null before that runs.
        /// </summary>
        private List<Action> _coinInventoryStaticStates;
        /// <summary>
        /// Indexed by the new balance after a deduction: entry k sends S(k+1)ToSk, so index 0 plays
        /// S1ToS0 and index 12 plays S13ToS12.
        /// </summary>
        private List<Action> _coinInventoryTransitionStates;
        /// <summary>
        /// Wrappers for the four drop buttons in position order, First to Fourth. They are exposed
        /// read-only through DropButtonsList.
        /// </summary>
        private List<CoinDozerDropButton> _dropButtons;
        /// <summary>
        /// Created on the first StartPusher call and reused after that. It is null before then, so
        /// the two pusher wait methods need ShowDozerScreenAsync to have run first.
        /// </summary>
        private CoinDozerPusherAnimation _pusher;
        private CoinDozerWallsAnimation _walls;

        /// <summary>
        /// Scale passed to ShowDozerScreenAsync. Only the value present on the first StartPusher
        /// call reaches the pusher, because later calls reuse the existing animation.
        /// </summary>
        private float _scale;

        /// <summary>
        /// Up and down placeholder pairs for the four drop buttons. They are built in OnInitialize
        /// and handed out through GetArtNodesModel, and the list is null until OnInitialize has
        /// run.
        /// </summary>
        public List<CoinDozerDropButtonNodesModel> DropButtonNodes;
        /// <summary>
        /// Set by InitializeTimer and disposed together with this control.
        /// </summary>
        private CountdownWrapper _timerCountdown;

        public CoinDozerMainPageUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Coins are parented to the board placeholder inside the coin area, not to the coin area
        /// node itself. GetCoinAreaBoundingRect measures this same node.
        /// </summary>
        private ContainerNode CoinArea => _boardPlaceholder;

        public IReadOnlyList<CoinDozerDropButton> DropButtonsList => _dropButtons;

        /// <summary>
        /// Subscribing attaches the handler straight to the close button's Clicked event, so the
        /// button node must already have been found by InitializeComponents. The same holds for
        /// InfoClicked and WallsBoosterClicked.
        /// </summary>
        public event Action CloseClicked
        {
            add => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }

        /// <summary>
        /// Raised by OnDropButtonClicked, with the clicked wrapper as the argument. Each of the
        /// four drop-button wrappers receives OnDropButtonClicked as its click callback.
        /// </summary>
        public event Action<CoinDozerDropButton> DropButtonClicked;

        public event Action InfoClicked
        {
            add => _infoBtn.Clicked += value;
            remove => _infoBtn.Clicked -= value;
        }

        /// <summary>
        /// Forwards to the prize bumpers icon button. SetPrizeBumpersIconState switches that button
        /// between its counter look and its button look.
        /// </summary>
        public event Action WallsBoosterClicked
        {
            add => _iconBtn.Clicked += value;
            remove => _iconBtn.Clicked -= value;
        }

        /// <summary>
        /// Builds a new model on each call from the current placeholder nodes. The DropButtonNodes
        /// list is passed by reference, so call this after OnInitialize or the model receives null
        /// for it.
        /// </summary>
        public CoinDozerArtNodesModel GetArtNodesModel()
        {
            return new CoinDozerArtNodesModel(_bgPlaceholder, _boardBgPlaceholder, _topPanelPlaceholder,
                _topCornersPlaceholder, _pusherPlaceholder, _closeBtnPlaceholder, _infoBtnPlaceholder,
                _elementUnderPusherPlaceholder, _winningAreaPlaceholder, _dividerPlaceholder,
                _rightDividerPlaceholder, _coinAreaPlaceholder, DropButtonNodes, _counterTxtBgPlaceholder,
                _leftWallHolder, _rightWallHolder);
        }

        /// <summary>
        /// Reads drop-button, coin-image and placeholder nodes that InitializeComponents assigns,
        /// so those lookups must already have run when this method is called.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The order here runs from button 1 to button 4, the same order as _dropButtons, so
            // index i in both lists refers to the same button.
            DropButtonNodes = new List<CoinDozerDropButtonNodesModel>
            {
                new CoinDozerDropButtonNodesModel(_dropBtnStates1dropBtndropBtnPlaceholder,
                    _dropBtnStates1dropBtndropBtnDownPlaceholder),
                new CoinDozerDropButtonNodesModel(_dropBtnStates2dropBtndropBtnPlaceholder,
                    _dropBtnStates2dropBtndropBtnDownPlaceholder),
                new CoinDozerDropButtonNodesModel(_dropBtnStates3dropBtndropBtnPlaceholder,
                    _dropBtnStates3dropBtndropBtnDownPlaceholder),
                new CoinDozerDropButtonNodesModel(_dropBtnStates4dropBtndropBtnPlaceholder,
                    _dropBtnStates4dropBtndropBtnDownPlaceholder)
            };

            // Each wrapper gets its inner button node, its state node, States.Spin, the action
            // that sets its coin image back to normal, the shared click handler and its drop
            // position value.
            _dropButtons = new List<CoinDozerDropButton>
            {
                new CoinDozerDropButton(_dropBtnStates1dropBtn, _dropBtnStates1, States.Spin,
                    CoinImageStates1_NormalCoin, OnDropButtonClicked, DropCoinPosition.First.Value()),
                new CoinDozerDropButton(_dropBtnStates2dropBtn, _dropBtnStates2, States.Spin,
                    CoinImageStates2_NormalCoin, OnDropButtonClicked, DropCoinPosition.Second.Value()),
                new CoinDozerDropButton(_dropBtnStates3dropBtn, _dropBtnStates3, States.Spin,
                    CoinImageStates3_NormalCoin, OnDropButtonClicked, DropCoinPosition.Third.Value()),
                new CoinDozerDropButton(_dropBtnStates4dropBtn, _dropBtnStates4, States.Spin,
                    CoinImageStates4_NormalCoin, OnDropButtonClicked, DropCoinPosition.Fourth.Value())
            };

            // Thirteen actions for stages 0 to 12. A list position must equal its stage number,
            // because SetCoinInventoryBalance indexes this list directly with the balance.
            _coinInventoryStaticStates = new List<Action>()
            {
                ChipInventory_S0,
                ChipInventory_S1,
                ChipInventory_S2,
                ChipInventory_S3,
                ChipInventory_S4,
                ChipInventory_S5,
                ChipInventory_S6,
                ChipInventory_S7,
                ChipInventory_S8,
                ChipInventory_S9,
                ChipInventory_S10,
                ChipInventory_S11,
                ChipInventory_S12
            };

            // Also thirteen entries, each one stage above its index. ChipInventory_FullChips is in
            // neither table and is reached only by calling it directly.
            _coinInventoryTransitionStates = new List<Action>()
            {
                ChipInventory_S1ToS0,
                ChipInventory_S2ToS1,
                ChipInventory_S3ToS2,
                ChipInventory_S4ToS3,
                ChipInventory_S5ToS4,
                ChipInventory_S6ToS5,
                ChipInventory_S7ToS6,
                ChipInventory_S8ToS7,
                ChipInventory_S9ToS8,
                ChipInventory_S10ToS9,
                ChipInventory_S11ToS10,
                ChipInventory_S12ToS11,
                ChipInventory_S13ToS12
            };
        }

        /// <summary>
        /// Returns a task tied to the pusher's PusherExtendingStarted event through
        /// TaskHelpers.FromEvent, which receives subscribe and unsubscribe lambdas and the token.
        /// The lambdas read _pusher, so the pusher must already exist.
        /// </summary>
        public Task PusherStartedExtendingAsync(CancellationToken token)
        {
            // attach to PusherExtendingStarted
            return TaskHelpers.FromEvent(h => _pusher.PusherExtendingStarted += h,
                h => _pusher.PusherExtendingStarted -= h,
                token);
        }

        /// <summary>
        /// Follows the same pattern as PusherStartedExtendingAsync, bound to
        /// PusherExtendingFinished.
        /// </summary>
        public Task PusherFinishedExtendingAsync(CancellationToken token)
        {
            // attach to PusherExtendingFinished
            return TaskHelpers.FromEvent(h => _pusher.PusherExtendingFinished += h,
                h => _pusher.PusherExtendingFinished -= h,
                token);
        }

        /// <summary>
        /// The null-conditional call lets PlayMusic and StopMusic run before the pusher exists. In
        /// that case the setting is not applied, and StartPusher does not apply it later.
        /// </summary>
        private void SetPusherPlaySound(bool playSound = true)
        {
            _pusher?.SetPlaySound(playSound);
        }

        /// <summary>
        /// Looks up a coin control registered by AddCoinUi. When the id is absent it returns false
        /// and sets the control to null.
        /// </summary>
        public bool TryGetCoinUi(string coinId, out CoinDozerCoinUiControl coinUi)
        {
            return _coinsOnBoard.TryGetValue(coinId, out coinUi);
        }

        /// <summary>
        /// Attaches the control to the board first, then runs its drop animation through AnimHide
        /// and then Default, and only then registers it. Dictionary.Add throws on an id that is
        /// already present, and by that point the control has already been attached.
        /// </summary>
        public void AddCoinUi(string id, CoinDozerCoinUiControl coinUi)
        {
            CoinArea.AddChild(coinUi);
            coinUi.DropAnim_AnimHide();
            coinUi.DropAnim_Default();
            _coinsOnBoard.Add(id, coinUi);
        }

        /// <summary>
        /// Detaches the node and drops its map entry by CoinId. If that id is not present,
        /// Dictionary.Remove returns false rather than throwing.
        /// </summary>
        public void RemoveCoinUi(CoinDozerCoinUiControl coinUi)
        {
            CoinArea.RemoveChild(coinUi);
            _coinsOnBoard.Remove(coinUi.CoinId);
        }

        /// <summary>
        /// Bounds of the board placeholder that holds the coins; see CoinArea.
        /// </summary>
        public Rectangle GetCoinAreaBoundingRect()
        {
            return CoinArea.BoundingRect;
        }

        /// <summary>
        /// Shared click callback for all four wrappers. It does nothing when DropButtonClicked has
        /// no subscribers.
        /// </summary>
        private void OnDropButtonClicked(CoinDozerDropButton button)
        {
            DropButtonClicked?.Invoke(button);
        }

        /// <summary>
        /// Entry point for showing the board. The scale must be stored before StartPusher, because
        /// the pusher is built with _scale. The returned task is the intro animation's task.
        /// </summary>
        public Task ShowDozerScreenAsync(float scale, CancellationToken token)
        {
            _scale = scale;
            StartPusher();
            return ShowDozerIntroStateAsync(token);
        }

        /// <summary>
        /// Switches the content to its static dozer state first, then posts the intro animation
        /// event and returns that task for the caller to await.
        /// </summary>
        private Task ShowDozerIntroStateAsync(CancellationToken token)
        {
            ContentStates_StaticDozer();
            return _introAnim.PostStateMachineEventAsync("introAnim", token);
        }

        /// <summary>
        /// The pusher is built once, with the scale current at that moment, and started on every
        /// call.
        /// </summary>
        private void StartPusher()
        {
            if (_pusher == null)
            {
                _pusher = new CoinDozerPusherAnimation(_pusherStates, PusherSound_PusherSoundOn, _scale);
            }

            _pusher.Start();
        }

        /// <summary>
        /// Built once. The wall end positions are the world X values of the two empty holders as
        /// read on this first call, and later calls reuse them even if the holders have moved. The
        /// last argument is the action that sends ExtendedStatic to the wall states.
        /// </summary>
        public void StartWallsMoving()
        {
            if (_walls == null)
            {
                _walls = new CoinDozerWallsAnimation(_wallStates.FramePulse,
                    _leftWallHolder,
                    _rightWallHolder,
                    _fxAnimLeft,
                    _fxAnimRight,
                    _emptyHolderLeft.TransformModel.WorldTransform.Position.X,
                    _emptyHolderRight.TransformModel.WorldTransform.Position.X,
                    WallStates_ExtendedStatic);
            }

            // Walls FX
            WallFx_WallFxDefault();
            WallFx_WallFxOn();

            // On every call, repeats included, the effect states receive WallFxDefault and then
            // WallFxOn before the walls animation starts.
            _walls.Start();
        }

        /// <summary>
        /// Shows the full balance as text. The chip stack graphic is capped separately at
        /// CoinInventoryMaxDisplaySize.
        /// </summary>
        private void SetCoinsCount(long count)
        {
            _coinsTxt.TextLineRenderer.Text = count.ToString();
        }

        /// <summary>
        /// Chooses between two layouts. From one day up, only a whole day count shows, rounded up:
        /// 1 day 2 hours (about 1.08 days) shows 2. Below one day, the hours are floored and shown
        /// with minutes and seconds, so 5 h 7 min 3 s shows 05, 07 and 03.
        /// </summary>
        private void SetTime(TimeSpan time)
        {
            if (time.TotalDays >= 1)
            {
                _daysTxt.TextRenderer.Text = $"{(int) Math.Ceiling(time.TotalDays)}";
                TimerStates_DaysTimer();
            }
            else
            {
                // TotalHours is below 24 in this branch, so the floored value is 0 to 23 and fits
                // two digits. Minutes and Seconds are the component parts of the time, not totals.
                _hour.TextRenderer.Text = $"{(int) Math.Floor(time.TotalHours):D2}";
                _min.TextRenderer.Text = $"{time.Minutes:D2}";
                _sec.TextRenderer.Text = $"{time.Seconds:D2}";
                TimerStates_HoursTimer();
            }
        }

        /// <summary>
        /// Moves to Active only those buttons whose state node is currently in Spin. Buttons in any
        /// other state are left as they are.
        /// </summary>
        public void DropBtnStatesActive()
        {
            if (_dropBtnStates1.IsInState(States.Spin))
            {
                DropBtnStates1_Active();
            }

            if (_dropBtnStates2.IsInState(States.Spin))
            {
                DropBtnStates2_Active();
            }

            if (_dropBtnStates3.IsInState(States.Spin))
            {
                DropBtnStates3_Active();
            }

            if (_dropBtnStates4.IsInState(States.Spin))
            {
                DropBtnStates4_Active();
            }
        }

        /// <summary>
        /// Posts CelebrationSoundOn and returns the task. CelebrationSound_CelebrationSoundOn sends
        /// the same event without a task.
        /// </summary>
        public Task CelebrationSoundAsync(CancellationToken cancellationToken)
        {
            return _celebrationSound.PostStateMachineEventAsync(States.CelebrationSoundOn, cancellationToken);
        }

        /// <summary>
        /// Sets the inner button node of all four buttons to Up. It leaves the outer Spin and
        /// Active states alone.
        /// </summary>
        public void EnableDropButtons()
        {
            DropBtnStates1dropBtn_Up();
            DropBtnStates2dropBtn_Up();
            DropBtnStates3dropBtn_Up();
            DropBtnStates4dropBtn_Up();
        }

        /// <summary>
        /// Counterpart of EnableDropButtons: it puts the same four inner button nodes into
        /// Disabled.
        /// </summary>
        public void DisableDropButtons()
        {
            DropBtnStates1dropBtn_Disabled();
            DropBtnStates2dropBtn_Disabled();
            DropBtnStates3dropBtn_Disabled();
            DropBtnStates4dropBtn_Disabled();
        }

        /// <summary>
        /// When disposing is true, releases the countdown and the pusher, either of which may still
        /// be null, before the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timerCountdown?.Dispose();
                _pusher?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// A negative balance is ignored, leaving the text and the graphic unchanged. Otherwise the
        /// text shows the exact value and the graphic index is the balance clamped to 12. With
        /// isDeduct, the transition into that index plays: 5 plays S6ToS5, 0 plays S1ToS0, and 30
        /// clamps to 12 and plays S13ToS12. Without isDeduct, the static stage is set directly, so
        /// 5 sends S5.
        /// </summary>
        public void SetCoinInventoryBalance(long value, bool isDeduct = false)
        {
            if (value < 0) return;

            SetCoinsCount(value);

            // The cast to int is only reached when value is at most 12, so it cannot overflow.
            int index = value > CoinInventoryMaxDisplaySize ? CoinInventoryMaxDisplaySize : (int) value;

            if (isDeduct)
            {
                _coinInventoryTransitionStates[index]?.Invoke();
            }
            else
            {
                _coinInventoryStaticStates[index]?.Invoke();
            }
        }

        /// <summary>
        /// Builds the counter text: 1 gives "1 DROP", 3 gives "3 DROPS", and zero or less gives the
        /// number followed by a single space. It is only called from SetPrizeBumpersIconState, and
        /// only with a positive count.
        /// </summary>
        private void SetPrizeBumpersCount(long dropsAmount)
        {
            var strEnding = dropsAmount == 1 ? "DROP" : dropsAmount > 1 ? "DROPS" : string.Empty;
            _counterTxt.TextRenderer.Text = $"{dropsAmount} {strEnding}";
        }

        /// <summary>
        /// A positive count switches the icon to its counter look and writes the drop text. Zero or
        /// a negative count switches it to the button look and leaves the old counter text in
        /// place.
        /// </summary>
        public void SetPrizeBumpersIconState(long coinsCount)
        {
            if (coinsCount > 0)
            {
                Counter_Counter();
                SetPrizeBumpersCount(coinsCount);
            }
            else
            {
                Counter_Button();
            }
        }

        /// <summary>
        /// Turns on the background sound and the pusher sound together.
        /// </summary>
        public void PlayMusic()
        {
            BgSoundStates_BgSoundOn();
            SetPusherPlaySound();
        }

        /// <summary>
        /// Turns both sounds off. The pusher part is skipped if the pusher has not been created
        /// yet.
        /// </summary>
        public void StopMusic()
        {
            BgSoundStates_BgSoundOff();
            SetPusherPlaySound(false);
        }

        /// <summary>
        /// Creates a countdown on the game frame pulse toward the given end time. On each update
        /// OnTimerUpdate receives a TimeSpan for SetTime to render, and OnTimerComplete runs when
        /// the countdown ends.
        /// </summary>
        public void InitializeTimer(DateTime userStateEndTime)
        {
            _timerCountdown = new CountdownWrapper(Game.FramePulse);
            _timerCountdown.Initialize(OnTimerUpdate, userStateEndTime, OnTimerComplete);
        }

        private void OnTimerUpdate(TimeSpan time)
        {
            SetTime(time);
        }

        /// <summary>
        /// Closes the popup when the countdown completes, whatever state the board is in.
        /// </summary>
        private void OnTimerComplete()
        {
            // close dozer
            Close();
        }

        /// <summary>
        /// Resets the win animation to Default and puts the winning area into its idle win state.
        /// </summary>
        public void RunIdleAreaAnimations()
        {
            WinAnim_Default();
            WinAreaIdleStates_IdleWin();
        }

        /// <summary>
        /// From here on, each method synchronously sends one named event to one scene node's state
        /// machine and returns nothing. Each method name is the node name followed by the event
        /// name.
        /// </summary>
        public void ContentStates_HideDozer()
        {
            _contentStates.StateMachine.SendEvent(States.HideDozer);
        }

        /// <summary>
        /// Also used by ShowDozerIntroStateAsync before the intro animation is posted.
        /// </summary>
        public void ContentStates_StaticDozer()
        {
            _contentStates.StateMachine.SendEvent(States.StaticDozer);
        }

        public void WinAnim_Default()
        {
            _winAnim.StateMachine.SendEvent(States.Default);
        }

        public void WinAnim_Drop()
        {
            _winAnim.StateMachine.SendEvent(States.Drop);
        }

        public void WinAnim_Win()
        {
            _winAnim.StateMachine.SendEvent(States.Win);
        }

        /// <summary>
        /// S0 to S12 are the static chip-stack stages listed in _coinInventoryStaticStates. Calling
        /// them directly skips the balance text update that SetCoinInventoryBalance performs.
        /// </summary>
        public void ChipInventory_S12()
        {
            _chipInventory.StateMachine.SendEvent(States.S12);
        }

        public void ChipInventory_S11()
        {
            _chipInventory.StateMachine.SendEvent(States.S11);
        }

        public void ChipInventory_S10()
        {
            _chipInventory.StateMachine.SendEvent(States.S10);
        }

        public void ChipInventory_S9()
        {
            _chipInventory.StateMachine.SendEvent(States.S9);
        }

        public void ChipInventory_S8()
        {
            _chipInventory.StateMachine.SendEvent(States.S8);
        }

        public void ChipInventory_S7()
        {
            _chipInventory.StateMachine.SendEvent(States.S7);
        }

        public void ChipInventory_S6()
        {
            _chipInventory.StateMachine.SendEvent(States.S6);
        }

        public void ChipInventory_S5()
        {
            _chipInventory.StateMachine.SendEvent(States.S5);
        }

        public void ChipInventory_S4()
        {
            _chipInventory.StateMachine.SendEvent(States.S4);
        }

        public void ChipInventory_S3()
        {
            _chipInventory.StateMachine.SendEvent(States.S3);
        }

        public void ChipInventory_S2()
        {
            _chipInventory.StateMachine.SendEvent(States.S2);
        }

        public void ChipInventory_S1()
        {
            _chipInventory.StateMachine.SendEvent(States.S1);
        }

        public void ChipInventory_S0()
        {
            _chipInventory.StateMachine.SendEvent(States.S0);
        }

        /// <summary>
        /// Transition into the capped stage 12. _coinInventoryTransitionStates uses it at index 12,
        /// which includes any deducted balance above 12.
        /// </summary>
        public void ChipInventory_S13ToS12()
        {
            _chipInventory.StateMachine.SendEvent(States.S13ToS12);
        }

        /// <summary>
        /// This event is in neither lookup table, so SetCoinInventoryBalance never sends it.
        /// </summary>
        public void ChipInventory_FullChips()
        {
            _chipInventory.StateMachine.SendEvent(States.FullChips);
        }

        /// <summary>
        /// Each SnToSn-1 transition sits at index n-1 of _coinInventoryTransitionStates.
        /// </summary>
        public void ChipInventory_S12ToS11()
        {
            _chipInventory.StateMachine.SendEvent(States.S12ToS11);
        }

        public void ChipInventory_S11ToS10()
        {
            _chipInventory.StateMachine.SendEvent(States.S11ToS10);
        }

        public void ChipInventory_S10ToS9()
        {
            _chipInventory.StateMachine.SendEvent(States.S10ToS9);
        }

        public void ChipInventory_S9ToS8()
        {
            _chipInventory.StateMachine.SendEvent(States.S9ToS8);
        }

        public void ChipInventory_S8ToS7()
        {
            _chipInventory.StateMachine.SendEvent(States.S8ToS7);
        }

        public void ChipInventory_S7ToS6()
        {
            _chipInventory.StateMachine.SendEvent(States.S7ToS6);
        }

        public void ChipInventory_S6ToS5()
        {
            _chipInventory.StateMachine.SendEvent(States.S6ToS5);
        }

        public void ChipInventory_S5ToS4()
        {
            _chipInventory.StateMachine.SendEvent(States.S5ToS4);
        }

        public void ChipInventory_S4ToS3()
        {
            _chipInventory.StateMachine.SendEvent(States.S4ToS3);
        }

        public void ChipInventory_S3ToS2()
        {
            _chipInventory.StateMachine.SendEvent(States.S3ToS2);
        }

        public void ChipInventory_S2ToS1()
        {
            _chipInventory.StateMachine.SendEvent(States.S2ToS1);
        }

        public void ChipInventory_S1ToS0()
        {
            _chipInventory.StateMachine.SendEvent(States.S1ToS0);
        }

        public void SparklesStates_SparklesOff()
        {
            _sparklesStates.StateMachine.SendEvent(States.SparklesOff);
        }

        public void SparklesStates_SparklesOn()
        {
            _sparklesStates.StateMachine.SendEvent(States.SparklesOn);
        }

        public void WinAreaIdleStates_IdleWin()
        {
            _winAreaIdleStates.StateMachine.SendEvent(States.IdleWin);
        }

        public void WinAreaIdleStates_DropWin()
        {
            _winAreaIdleStates.StateMachine.SendEvent(States.DropWin);
        }

        public void PusherStates_PusherOff()
        {
            _pusherStates.StateMachine.SendEvent(States.PusherOff);
        }

        /// <summary>
        /// The same _pusherStates node is passed to CoinDozerPusherAnimation when the pusher is
        /// built.
        /// </summary>
        public void PusherStates_PusherOn()
        {
            _pusherStates.StateMachine.SendEvent(States.PusherOn);
        }

        public void PusherSound_PusherSoundOff()
        {
            _pusherSound.StateMachine.SendEvent(States.PusherSoundOff);
        }

        /// <summary>
        /// Passed as an action to CoinDozerPusherAnimation in StartPusher.
        /// </summary>
        public void PusherSound_PusherSoundOn()
        {
            _pusherSound.StateMachine.SendEvent(States.PusherSoundOn);
        }

        public void CelebrationSound_CelebrationSoundOff()
        {
            _celebrationSound.StateMachine.SendEvent(States.CelebrationSoundOff);
        }

        /// <summary>
        /// Synchronous form of the event that CelebrationSoundAsync posts.
        /// </summary>
        public void CelebrationSound_CelebrationSoundOn()
        {
            _celebrationSound.StateMachine.SendEvent(States.CelebrationSoundOn);
        }

        public void LightStates_LightOff()
        {
            _lightStates.StateMachine.SendEvent(States.LightOff);
        }

        /// <summary>
        /// Light1 to Light4 also have task-returning forms further down.
        /// </summary>
        public void LightStates_Light1()
        {
            _lightStates.StateMachine.SendEvent(States.Light1);
        }

        public void LightStates_Light2()
        {
            _lightStates.StateMachine.SendEvent(States.Light2);
        }

        public void LightStates_Light3()
        {
            _lightStates.StateMachine.SendEvent(States.Light3);
        }

        public void LightStates_Light4()
        {
            _lightStates.StateMachine.SendEvent(States.Light4);
        }

        /// <summary>
        /// Active is the state that DropBtnStatesActive moves a spinning button into.
        /// </summary>
        public void DropBtnStates1_Active()
        {
            _dropBtnStates1.StateMachine.SendEvent(States.Active);
        }

        /// <summary>
        /// States.Spin is also passed to every CoinDozerDropButton built in OnInitialize, and it is
        /// the state DropBtnStatesActive tests for.
        /// </summary>
        public void DropBtnStates1_Spin()
        {
            _dropBtnStates1.StateMachine.SendEvent(States.Spin);
        }

        /// <summary>
        /// Targets the inner dropBtn button node, a child of dropBtnStates1, not the outer state
        /// node.
        /// </summary>
        public void DropBtnStates1dropBtn_Up()
        {
            _dropBtnStates1dropBtn.StateMachine.SendEvent(States.Up);
        }

        public void DropBtnStates1dropBtn_Disabled()
        {
            _dropBtnStates1dropBtn.StateMachine.SendEvent(States.Disabled);
        }

        /// <summary>
        /// Passed to the first drop-button wrapper in OnInitialize. Each numbered wrapper gets its
        /// own NormalCoin action.
        /// </summary>
        public void CoinImageStates1_NormalCoin()
        {
            _coinImageStates1.StateMachine.SendEvent(States.NormalCoin);
        }

        public void CoinImageStates1_RainbowCoin()
        {
            _coinImageStates1.StateMachine.SendEvent(States.RainbowCoin);
        }

        public void DropBtnStates2_Active()
        {
            _dropBtnStates2.StateMachine.SendEvent(States.Active);
        }

        public void DropBtnStates2_Spin()
        {
            _dropBtnStates2.StateMachine.SendEvent(States.Spin);
        }

        public void DropBtnStates2dropBtn_Up()
        {
            _dropBtnStates2dropBtn.StateMachine.SendEvent(States.Up);
        }

        public void DropBtnStates2dropBtn_Disabled()
        {
            _dropBtnStates2dropBtn.StateMachine.SendEvent(States.Disabled);
        }

        public void CoinImageStates2_NormalCoin()
        {
            _coinImageStates2.StateMachine.SendEvent(States.NormalCoin);
        }

        public void CoinImageStates2_RainbowCoin()
        {
            _coinImageStates2.StateMachine.SendEvent(States.RainbowCoin);
        }

        public void DropBtnStates3_Active()
        {
            _dropBtnStates3.StateMachine.SendEvent(States.Active);
        }

        public void DropBtnStates3_Spin()
        {
            _dropBtnStates3.StateMachine.SendEvent(States.Spin);
        }

        public void DropBtnStates3dropBtn_Up()
        {
            _dropBtnStates3dropBtn.StateMachine.SendEvent(States.Up);
        }

        public void DropBtnStates3dropBtn_Disabled()
        {
            _dropBtnStates3dropBtn.StateMachine.SendEvent(States.Disabled);
        }

        public void CoinImageStates3_NormalCoin()
        {
            _coinImageStates3.StateMachine.SendEvent(States.NormalCoin);
        }

        public void CoinImageStates3_RainbowCoin()
        {
            _coinImageStates3.StateMachine.SendEvent(States.RainbowCoin);
        }

        public void DropBtnStates4_Active()
        {
            _dropBtnStates4.StateMachine.SendEvent(States.Active);
        }

        public void DropBtnStates4_Spin()
        {
            _dropBtnStates4.StateMachine.SendEvent(States.Spin);
        }

        public void DropBtnStates4dropBtn_Up()
        {
            _dropBtnStates4dropBtn.StateMachine.SendEvent(States.Up);
        }

        public void DropBtnStates4dropBtn_Disabled()
        {
            _dropBtnStates4dropBtn.StateMachine.SendEvent(States.Disabled);
        }

        public void CoinImageStates4_NormalCoin()
        {
            _coinImageStates4.StateMachine.SendEvent(States.NormalCoin);
        }

        public void CoinImageStates4_RainbowCoin()
        {
            _coinImageStates4.StateMachine.SendEvent(States.RainbowCoin);
        }

        /// <summary>
        /// SetTime never sends HideTimer; it only switches between DaysTimer and HoursTimer.
        /// </summary>
        public void TimerStates_HideTimer()
        {
            _timerStates.StateMachine.SendEvent(States.HideTimer);
        }

        public void TimerStates_DaysTimer()
        {
            _timerStates.StateMachine.SendEvent(States.DaysTimer);
        }

        public void TimerStates_HoursTimer()
        {
            _timerStates.StateMachine.SendEvent(States.HoursTimer);
        }

        public void PrizeBumpers_Default()
        {
            _prizeBumpers.StateMachine.SendEvent(States.Default);
        }

        public void PrizeBumpers_Static()
        {
            _prizeBumpers.StateMachine.SendEvent(States.Static);
        }

        public void IconBtn_Up()
        {
            _iconBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Counter and Button are the two looks that SetPrizeBumpersIconState picks between.
        /// </summary>
        public void Counter_Counter()
        {
            _counter.StateMachine.SendEvent(States.Counter);
        }

        public void Counter_Button()
        {
            _counter.StateMachine.SendEvent(States.Button);
        }

        public void WallStates_RetractedStatic()
        {
            _wallStates.StateMachine.SendEvent(States.RetractedStatic);
        }

        public void WallStates_Retracted()
        {
            _wallStates.StateMachine.SendEvent(States.Retracted);
        }

        /// <summary>
        /// Also handed to CoinDozerWallsAnimation as its final action when the walls are built.
        /// </summary>
        public void WallStates_ExtendedStatic()
        {
            _wallStates.StateMachine.SendEvent(States.ExtendedStatic);
        }

        public void WallStates_Extended()
        {
            _wallStates.StateMachine.SendEvent(States.Extended);
        }

        public void WallFx_WallFxOff()
        {
            _wallFx.StateMachine.SendEvent(States.WallFxOff);
        }

        public void WallFx_WallFxOn()
        {
            _wallFx.StateMachine.SendEvent(States.WallFxOn);
        }

        /// <summary>
        /// StartWallsMoving sends this before WallFxOn on each call.
        /// </summary>
        public void WallFx_WallFxDefault()
        {
            _wallFx.StateMachine.SendEvent(States.WallFxDefault);
        }

        /// <summary>
        /// Sets the info button node to Up. The close and icon buttons have the same form.
        /// </summary>
        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent(States.Up);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void BgSoundStates_BgSoundOff()
        {
            _bgSoundStates.StateMachine.SendEvent(States.BgSoundOff);
        }

        public void BgSoundStates_BgSoundOn()
        {
            _bgSoundStates.StateMachine.SendEvent(States.BgSoundOn);
        }

        public void IntroAnim_HideAnim()
        {
            _introAnim.StateMachine.SendEvent(States.HideAnim);
        }

        public void IntroAnim_IntroAnim()
        {
            _introAnim.StateMachine.SendEvent(States.IntroAnim);
        }

        /// <summary>
        /// From here on, each method posts an event to a node's state machine through
        /// PostStateMachineEventAsync and returns that task. The token defaults to
        /// CancellationToken.None. Not every synchronous wrapper has a posting form, and the set of
        /// posting forms differs per node.
        /// </summary>
        public Task WinAnim_Default_Async(CancellationToken token = default)
        {
            return _winAnim.PostStateMachineEventAsync(States.Default, token);
        }

        public Task WinAnim_Drop_Async(CancellationToken token = default)
        {
            return _winAnim.PostStateMachineEventAsync(States.Drop, token);
        }

        public Task WinAnim_Win_Async(CancellationToken token = default)
        {
            return _winAnim.PostStateMachineEventAsync(States.Win, token);
        }

        /// <summary>
        /// Posting forms of the chip stages. SetCoinInventoryBalance uses only the synchronous
        /// ones.
        /// </summary>
        public Task ChipInventory_S12_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S12, token);
        }

        public Task ChipInventory_S11_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S11, token);
        }

        public Task ChipInventory_S10_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S10, token);
        }

        public Task ChipInventory_S9_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S9, token);
        }

        public Task ChipInventory_S8_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S8, token);
        }

        public Task ChipInventory_S7_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S7, token);
        }

        public Task ChipInventory_S6_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S6, token);
        }

        public Task ChipInventory_S5_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S5, token);
        }

        public Task ChipInventory_S4_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S4, token);
        }

        public Task ChipInventory_S3_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S3, token);
        }

        public Task ChipInventory_S2_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S2, token);
        }

        public Task ChipInventory_S1_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S1, token);
        }

        public Task ChipInventory_S0_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S0, token);
        }

        public Task ChipInventory_S13ToS12_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S13ToS12, token);
        }

        public Task ChipInventory_FullChips_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.FullChips, token);
        }

        public Task ChipInventory_S12ToS11_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S12ToS11, token);
        }

        public Task ChipInventory_S11ToS10_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S11ToS10, token);
        }

        public Task ChipInventory_S10ToS9_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S10ToS9, token);
        }

        public Task ChipInventory_S9ToS8_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S9ToS8, token);
        }

        public Task ChipInventory_S8ToS7_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S8ToS7, token);
        }

        public Task ChipInventory_S7ToS6_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S7ToS6, token);
        }

        public Task ChipInventory_S6ToS5_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S6ToS5, token);
        }

        public Task ChipInventory_S5ToS4_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S5ToS4, token);
        }

        public Task ChipInventory_S4ToS3_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S4ToS3, token);
        }

        public Task ChipInventory_S3ToS2_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S3ToS2, token);
        }

        public Task ChipInventory_S2ToS1_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S2ToS1, token);
        }

        public Task ChipInventory_S1ToS0_Async(CancellationToken token = default)
        {
            return _chipInventory.PostStateMachineEventAsync(States.S1ToS0, token);
        }

        public Task SparklesStates_SparklesOn_Async(CancellationToken token = default)
        {
            return _sparklesStates.PostStateMachineEventAsync(States.SparklesOn, token);
        }

        public Task LightStates_Light1_Async(CancellationToken token = default)
        {
            return _lightStates.PostStateMachineEventAsync(States.Light1, token);
        }

        public Task LightStates_Light2_Async(CancellationToken token = default)
        {
            return _lightStates.PostStateMachineEventAsync(States.Light2, token);
        }

        public Task LightStates_Light3_Async(CancellationToken token = default)
        {
            return _lightStates.PostStateMachineEventAsync(States.Light3, token);
        }

        public Task LightStates_Light4_Async(CancellationToken token = default)
        {
            return _lightStates.PostStateMachineEventAsync(States.Light4, token);
        }

        /// <summary>
        /// Button 1 has posting forms only for Spin and for the inner Disabled event, while buttons
        /// 2 to 4 also have one for Active.
        /// </summary>
        public Task DropBtnStates1_Spin_Async(CancellationToken token = default)
        {
            return _dropBtnStates1.PostStateMachineEventAsync(States.Spin, token);
        }

        public Task DropBtnStates1dropBtn_Disabled_Async(CancellationToken token = default)
        {
            return _dropBtnStates1dropBtn.PostStateMachineEventAsync(States.Disabled, token);
        }

        public Task DropBtnStates2_Active_Async(CancellationToken token = default)
        {
            return _dropBtnStates2.PostStateMachineEventAsync(States.Active, token);
        }

        public Task DropBtnStates2_Spin_Async(CancellationToken token = default)
        {
            return _dropBtnStates2.PostStateMachineEventAsync(States.Spin, token);
        }

        public Task DropBtnStates2dropBtn_Disabled_Async(CancellationToken token = default)
        {
            return _dropBtnStates2dropBtn.PostStateMachineEventAsync(States.Disabled, token);
        }

        public Task DropBtnStates3_Active_Async(CancellationToken token = default)
        {
            return _dropBtnStates3.PostStateMachineEventAsync(States.Active, token);
        }

        public Task DropBtnStates3_Spin_Async(CancellationToken token = default)
        {
            return _dropBtnStates3.PostStateMachineEventAsync(States.Spin, token);
        }

        public Task DropBtnStates3dropBtn_Disabled_Async(CancellationToken token = default)
        {
            return _dropBtnStates3dropBtn.PostStateMachineEventAsync(States.Disabled, token);
        }

        public Task DropBtnStates4_Active_Async(CancellationToken token = default)
        {
            return _dropBtnStates4.PostStateMachineEventAsync(States.Active, token);
        }

        public Task DropBtnStates4_Spin_Async(CancellationToken token = default)
        {
            return _dropBtnStates4.PostStateMachineEventAsync(States.Spin, token);
        }

        public Task DropBtnStates4dropBtn_Disabled_Async(CancellationToken token = default)
        {
            return _dropBtnStates4dropBtn.PostStateMachineEventAsync(States.Disabled, token);
        }

        public Task TimerStates_DaysTimer_Async(CancellationToken token = default)
        {
            return _timerStates.PostStateMachineEventAsync(States.DaysTimer, token);
        }

        public Task TimerStates_HoursTimer_Async(CancellationToken token = default)
        {
            return _timerStates.PostStateMachineEventAsync(States.HoursTimer, token);
        }

        public Task Counter_Counter_Async(CancellationToken token = default)
        {
            return _counter.PostStateMachineEventAsync(States.Counter, token);
        }

        /// <summary>
        /// Posting forms for all four wall states.
        /// </summary>
        public Task WallStates_RetractedStatic_Async(CancellationToken token = default)
        {
            return _wallStates.PostStateMachineEventAsync(States.RetractedStatic, token);
        }

        public Task WallStates_Retracted_Async(CancellationToken token = default)
        {
            return _wallStates.PostStateMachineEventAsync(States.Retracted, token);
        }

        public Task WallStates_ExtendedStatic_Async(CancellationToken token = default)
        {
            return _wallStates.PostStateMachineEventAsync(States.ExtendedStatic, token);
        }

        public Task WallStates_Extended_Async(CancellationToken token = default)
        {
            return _wallStates.PostStateMachineEventAsync(States.Extended, token);
        }

        public Task WallFx_WallFxOn_Async(CancellationToken token = default)
        {
            return _wallFx.PostStateMachineEventAsync(States.WallFxOn, token);
        }

        public Task WallFx_WallFxDefault_Async(CancellationToken token = default)
        {
            return _wallFx.PostStateMachineEventAsync(States.WallFxDefault, token);
        }

        public Task IntroAnim_IntroAnim_Async(CancellationToken token = default)
        {
            return _introAnim.PostStateMachineEventAsync(States.IntroAnim, token);
        }

        /// <summary>
        /// Finds every scene node by id, with each search scoped to a parent found earlier in this
        /// method, so a parent's lookup must come before its children's. The scoping is what tells
        /// apart the four inner buttons, which all share the id dropBtn. It also tells apart their
        /// placeholders, which share dropBtnPlaceholder and dropBtnDownPlaceholder. The base call
        /// comes last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The top-level nodes come from the scene object. Most of the others are found under
            // contentStates.
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            _localization = _sceneObject.FindById<ControlNode>("localization");
            _introAnim = _sceneObject.FindById<ControlNode>("introAnim");
            _bgPlaceholder = _contentStates.FindById<ContainerNode>("bgPlaceholder");
            _boardBgPlaceholder = _contentStates.FindById<ContainerNode>("boardBgPlaceholder");
            _winAnim = _contentStates.FindById<ControlNode>("winAnim");
            _chipInventory = _contentStates.FindById<ControlNode>("chipInventory");
            _sparklesStates = _contentStates.FindById<ControlNode>("sparklesStates");
            _counterTxtBgPlaceholder = _contentStates.FindById<ContainerNode>("counterTxtBgPlaceholder");
            _coinsTxt = _contentStates.FindById<BitmapTextNode>("coinsTxt");
            _winningArea = _contentStates.FindById<ContainerNode>("winningArea");
            _winAreaIdleStates = _contentStates.FindById<ControlNode>("winAreaIdleStates");
            _coinArea = _contentStates.FindById<ContainerNode>("coinArea");
            _pusherStates = _contentStates.FindById<ControlNode>("pusherStates");
            _pusherSound = _contentStates.FindById<ControlNode>("pusherSound");
            _celebrationSound = _contentStates.FindById<ControlNode>("celebrationSound");
            _topPanel = _contentStates.FindById<ContainerNode>("topPanel");
            _timerStates = _contentStates.FindById<ControlNode>("timerStates");
            _prizeBumpers = _contentStates.FindById<ControlNode>("prizeBumpers");
            _wallStates = _contentStates.FindById<ControlNode>("wallStates");
            _wallFx = _contentStates.FindById<ControlNode>("wallFx");
            // Only the world X position of these two empty holders is read, when the walls
            // animation is first built.
            _emptyHolderLeft = _contentStates.FindById<ContainerNode>("emptyHolderLeft");
            _emptyHolderRight = _contentStates.FindById<ContainerNode>("emptyHolderRight");
            _topCornersPlaceholder = _contentStates.FindById<ContainerNode>("topCornersPlaceholder");
            _infoBtn = _contentStates.FindById<ButtonNode>("infoBtn");
            _closeBtn = _contentStates.FindById<ButtonNode>("closeBtn");
            _bgSoundStates = _contentStates.FindById<ControlNode>("bgSoundStates");
            _winningAreaPlaceholder = _winningArea.FindById<ContainerNode>("winningAreaPlaceholder");
            _coinAreaPlaceholder = _coinArea.FindById<ContainerNode>("coinAreaPlaceholder");
            _elementUnderPusherPlaceholder = _coinArea.FindById<ContainerNode>("elementUnderPusherPlaceholder");
            // The board placeholder becomes CoinArea, the parent of every coin control added by
            // AddCoinUi.
            _boardPlaceholder = _coinArea.FindById<ContainerNode>("boardPlaceholder");
            _leftDivider = _coinArea.FindById<ContainerNode>("leftDivider");
            _rightDivider = _coinArea.FindById<ContainerNode>("rightDivider");
            _pusherPlaceholder = _pusherStates.FindById<ContainerNode>("pusherPlaceholder");
            _lightStates = _topPanel.FindById<ControlNode>("lightStates");
            _topPanelPlaceholder = _topPanel.FindById<ContainerNode>("topPanelPlaceholder");
            _dropBtnStates1 = _topPanel.FindById<ControlNode>("dropBtnStates1");
            _dropBtnStates2 = _topPanel.FindById<ControlNode>("dropBtnStates2");
            _dropBtnStates3 = _topPanel.FindById<ControlNode>("dropBtnStates3");
            _dropBtnStates4 = _topPanel.FindById<ControlNode>("dropBtnStates4");
            _hour = _timerStates.FindById<BitmapTextNode>("hour");
            _daysTxt = _timerStates.FindById<BitmapTextNode>("daysTxt");
            _min = _timerStates.FindById<BitmapTextNode>("min");
            _sec = _timerStates.FindById<BitmapTextNode>("sec");
            _iconBtn = _prizeBumpers.FindById<ButtonNode>("iconBtn");
            // The wall holders and the effect nodes below are passed to CoinDozerWallsAnimation in
            // StartWallsMoving.
            _leftWallHolder = _wallStates.FindById<ContainerNode>("leftWallHolder");
            _rightWallHolder = _wallStates.FindById<ContainerNode>("rightWallHolder");
            _fxAnimLeft = _wallFx.FindById<RenderStatesNode>("fxAnimLeft");
            _fxAnimRight = _wallFx.FindById<RenderStatesNode>("fxAnimRight");
            _infoBtnPlaceholder = _infoBtn.FindById<ContainerNode>("infoBtnPlaceholder");
            _closeBtnPlaceholder = _closeBtn.FindById<ContainerNode>("closeBtnPlaceholder");
            _dividerPlaceholder = _leftDivider.FindById<ContainerNode>("dividerPlaceholder");
            _rightDividerPlaceholder = _rightDivider.FindById<ContainerNode>("rightDividerPlaceholder");
            _coinImageStates1 = _dropBtnStates1.FindById<ControlNode>("coinImageStates1");
            _coinImageStates2 = _dropBtnStates2.FindById<ControlNode>("coinImageStates2");
            _coinImageStates3 = _dropBtnStates3.FindById<ControlNode>("coinImageStates3");
            _coinImageStates4 = _dropBtnStates4.FindById<ControlNode>("coinImageStates4");
            // The counter node sits inside the icon button, so the button's look and the drop text
            // share one subtree.
            _counter = _iconBtn.FindById<ControlNode>("counter");
            // All four lookups use the same id; only the parent differs.
            _dropBtnStates1dropBtn = _dropBtnStates1.FindById<ButtonNode>("dropBtn");
            _dropBtnStates2dropBtn = _dropBtnStates2.FindById<ButtonNode>("dropBtn");
            _dropBtnStates3dropBtn = _dropBtnStates3.FindById<ButtonNode>("dropBtn");
            _dropBtnStates4dropBtn = _dropBtnStates4.FindById<ButtonNode>("dropBtn");
            _counterTxt = _counter.FindById<BitmapTextNode>("counterTxt");
            _dropBtnStates1dropBtndropBtnPlaceholder =
                _dropBtnStates1dropBtn.FindById<ContainerNode>("dropBtnPlaceholder");
            _dropBtnStates2dropBtndropBtnPlaceholder =
                _dropBtnStates2dropBtn.FindById<ContainerNode>("dropBtnPlaceholder");
            _dropBtnStates3dropBtndropBtnPlaceholder =
                _dropBtnStates3dropBtn.FindById<ContainerNode>("dropBtnPlaceholder");
            _dropBtnStates4dropBtndropBtnPlaceholder =
                _dropBtnStates4dropBtn.FindById<ContainerNode>("dropBtnPlaceholder");
            _dropBtnStates1dropBtndropBtnDownPlaceholder =
                _dropBtnStates1dropBtn.FindById<ContainerNode>("dropBtnDownPlaceholder");
            _dropBtnStates2dropBtndropBtnDownPlaceholder =
                _dropBtnStates2dropBtn.FindById<ContainerNode>("dropBtnDownPlaceholder");
            _dropBtnStates3dropBtndropBtnDownPlaceholder =
                _dropBtnStates3dropBtn.FindById<ContainerNode>("dropBtnDownPlaceholder");
            _dropBtnStates4dropBtndropBtnDownPlaceholder =
                _dropBtnStates4dropBtn.FindById<ContainerNode>("dropBtnDownPlaceholder");
            base.InitializeComponents();
        }
    }
}
