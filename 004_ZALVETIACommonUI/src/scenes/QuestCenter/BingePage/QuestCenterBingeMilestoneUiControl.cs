/*
 * Shows one milestone of the binge page, with a basic part and a prime part, through a tree of
 * state-machine nodes that InitializeComponents finds by id. OnInitialize builds the
 * intro-position table and relays the two milestone buttons and the delta button as events, with
 * true marking the prime button. Higher-level methods such as SetReachState, SetMilestoneChecked
 * and the prime methods turn a milestone's status into events on several machines at once, often
 * pairing a prime state with a bundleAnim state. Below them, each helper sends one event name,
 * either synchronously or as an awaitable post with an optional cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    [NotUniquePerMoment(8)]
    [SceneResource("QuestCenter/BingePage/milestone.object", AsyncStates.Synchronous)]
    public class QuestCenterBingeMilestoneUiControl : UiControl
    {
        /// <summary>
        /// Maps a milestone's position to its intro animation. It is filled in OnInitialize, so
        /// SetMilestoneIntroAnimState needs initialization to have run first.
        /// </summary>
        private IDictionary<int, Action> _milestonesIntroStatesActions;

        protected ControlNode _milestonePointsStates;
        protected ControlNode _milestoneAnimationStates;
        protected ControlNode _milestonePointsUpgradeStates;
        protected ControlNode _basicMilestoneShowStates;
        protected ControlNode _primeMilestoneShowStates;
        protected ControlNode _tooltipDeltaHolder;
        protected ControlNode _basic_tooltip_placeholder;
        protected ControlNode _prime_tooltip_placeholder;
        /// <summary>
        /// Holds the number written by SetMilestonePoints.
        /// </summary>
        protected BitmapTextNode _milestonePointsAmountTxt;
        protected ButtonNode _deltaBtn;
        protected ControlNode _basicTypeMilestoneStates;
        protected ControlNode _primeTypeMilestoneStates;
        protected ControlNode _regularBundlesStates;
        protected ControlNode _checkStates;
        protected ControlNode _bundleAnim;
        protected ControlNode _primeMilestoneStates;
        /// <summary>
        /// Both buttons have the id milestoneBtn in the scene, so the field names carry the
        /// parent's name and the lookups are scoped to different parents.
        /// </summary>
        protected ButtonNode _basicTypeMilestoneStatesmilestoneBtn;
        protected ButtonNode _primeTypeMilestoneStatesmilestoneBtn;
        protected ContainerNode _groupIconsHolder;
        protected ControlNode _primeBundlesStates;
        protected ContainerNode _checkStatescheck;
        protected ContainerNode _primeMilestoneStatescheck;
        protected ContainerNode _primeBundlesStatesgroupIconsHolder;
        protected RenderStatesNode _lock;

        /// <summary>
        /// Icon holders for the regular and prime reward bundles, found under regularBundlesStates
        /// and primeBundlesStates respectively.
        /// </summary>
        public ContainerNode RegularGroupsIconHolder => _groupIconsHolder;
        
        public ContainerNode PrimeGroupsIconHolder => _primeBundlesStatesgroupIconsHolder;

        public ContainerNode DeltaTooltipHolder => _tooltipDeltaHolder;
        
        public ContainerNode PrimeTooltipHolder => _prime_tooltip_placeholder;

        /// <summary>
        /// Raised with false for the basic milestone button and true for the prime one.
        /// </summary>
        public event Action<bool> MilestoneClicked;

        public event Action DeltaPointButtonClicked;

        public QuestCenterBingeMilestoneUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Keys are the positions 1 to 6, and SetMilestoneIntroAnimState looks the position up
            // here.
            _milestonesIntroStatesActions = new Dictionary<int, Action>()
            {
                { 1, MilestoneAnimationStates_Intro1 },
                { 2, MilestoneAnimationStates_Intro2 },
                { 3, MilestoneAnimationStates_Intro3 },
                { 4, MilestoneAnimationStates_Intro4 },
                { 5, MilestoneAnimationStates_Intro5 },
                { 6, MilestoneAnimationStates_Intro6 },
            };
            // The null-conditional call means a click with no subscriber does nothing.
            _basicTypeMilestoneStatesmilestoneBtn.Clicked += delegate { MilestoneClicked?.Invoke(false); };
            _primeTypeMilestoneStatesmilestoneBtn.Clicked += delegate { MilestoneClicked?.Invoke(true); };
            _deltaBtn.Clicked += delegate { DeltaPointButtonClicked?.Invoke(); };
        }

        /// <summary>
        /// Picks the placeholder by the same flag MilestoneClicked passes, so a caller can anchor a
        /// tooltip to whichever button was clicked.
        /// </summary>
        public ContainerNode TooltipOrigin(bool isPrime) => isPrime ? _prime_tooltip_placeholder : _basic_tooltip_placeholder;

        /// <summary>
        /// Sends primeNormal to the prime bundles machine. Its regular counterpart below sends
        /// regularNormal to the regular bundles machine.
        /// </summary>
        public void ShowPrimeRewardsPlaceholder()
        {
            PrimeBundlesStates_PrimeNormal();
        }

        public void ShowRegularRewardsPlaceholder()
        {
            RegularBundlesStates_RegularNormal();
        }

        /// <summary>
        /// The milestone counts as reached when currentPoints is at least target. For example, 120
        /// of 150 sends unreached, while 150 of 150 or 180 of 150 sends reached and also unlocks
        /// the bundle animation. In every case the points machine then plays its intro.
        /// </summary>
        public void SetReachState(long currentPoints, long target)
        {
            if (target > currentPoints)
                MilestonePointsUpgradeStates_Unreached();
            else
            {
                MilestonePointsUpgradeStates_Reached();
                BundleAnim_Unlocked();
            }
            
            MilestonePointsStates_Intro();
        }

        /// <summary>
        /// Writes the bare number through long.ToString, which adds no grouping separators.
        /// </summary>
        public void SetMilestonePoints(long points) => _milestonePointsAmountTxt.TextLineRenderer.Text = points.ToString();

        /// <summary>
        /// Moves the basic and prime type machines to final together.
        /// </summary>
        public void SetMilestoneFinalState()
        {
            BasicTypeMilestoneStates_Final();
            PrimeTypeMilestoneStates_Final();
        }

        /// <summary>
        /// Defaults to showing, and false hides the basic part. The prime part has its own
        /// SetPrimeMilestoneVisibility.
        /// </summary>
        public void SetMilestoneVisibility(bool isVisible = true)
        {
            (isVisible ? (Action) BasicMilestoneShowStates_Show : BasicMilestoneShowStates_Hide).Invoke();
        }
        
        public void SetPrimeMilestoneVisibility(bool isVisible = true)
        {
            (isVisible ? (Action) PrimeMilestoneShowStates_Show : PrimeMilestoneShowStates_Hide).Invoke();
        }

        /// <summary>
        /// Sends empty to the points-upgrade machine, the same machine SetReachState sets to
        /// reached or unreached.
        /// </summary>
        public void HideDeltaMilestonePoint()
        {
            MilestonePointsUpgradeStates_Empty();
        }

        /// <summary>
        /// withAnimation true sends check and false sends checked to the basic check machine. In
        /// either case bundleAnim is also sent unlocked.
        /// </summary>
        public void SetMilestoneChecked(bool withAnimation)
        {
            if (withAnimation)
            {
                CheckStates_Check();
            }
            else
            {
                CheckStates_Checked();
            }
            BundleAnim_Unlocked();
        }

        /// <summary>
        /// Sends click_locked to the prime machine. Nothing here checks the prime machine's current
        /// state first.
        /// </summary>
        public void TriggerLockAnimation()
        {
            PrimeMilestoneStates_ClickLocked();
        }

        /// <summary>
        /// There are three outcomes. Lost with backwards rewarding goes to locked, and lost without
        /// it goes to missed. Not lost unlocks the bundle animation and then either returns the
        /// posted check or jumps to checked. Only the animated path returns a pending task; the
        /// others return a completed one, so callers can always await the result.
        /// </summary>
        public Task SetPrimeMilestoneCheckedAsync(bool isLost, bool isBackwardsRewarding, bool withAnimation)
        {
            if (isLost)
            {
                (isBackwardsRewarding ? (Action) PrimeMilestoneStates_Locked : PrimeMilestoneStates_Missed).Invoke();
            }
            else
            {
                BundleAnim_Unlocked();
                if (withAnimation)
                {
                    return PrimeMilestoneStates_Check_Async();
                }
                else
                {
                    PrimeMilestoneStates_Checked();
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns at once unless isLost or isBackwardsRewarding is set. If either is set, it
        /// unlocks the bundle animation and posts check: (true, false) and (false, true) both
        /// animate the check, while (false, false) changes nothing.
        /// </summary>
        public Task ForceSetPrimeMilestoneCheckedAsync(bool isLost, bool isBackwardsRewarding)
        {
            if (!isLost && !isBackwardsRewarding)
            {
                return Task.CompletedTask;
            }
            BundleAnim_Unlocked();
            
            return PrimeMilestoneStates_Check_Async();
        }

        /// <summary>
        /// The default false sends locked. True clears the prime machine to empty and unlocks the
        /// bundle animation.
        /// </summary>
        public void SetPrimeMilestoneLocked(bool isActive = false)
        {
            if (isActive)
            {
                PrimeMilestoneStates_Empty();
                BundleAnim_Unlocked();
            }
            else
            {
                PrimeMilestoneStates_Locked();
            }
        }

        /// <summary>
        /// Changes the prime state only from certain states, so other states such as checked or
        /// missed keep their prime state while bundleAnim is still set. When active, locked or
        /// static_locked becomes unlocked, then bundleAnim is set to unlocked. When inactive, empty
        /// or unlocked plays unlockedToLocked, then bundleAnim is set to default.
        /// </summary>
        public void RefreshMilestonePrimeState(bool isActive = false)
        {
            if (isActive)
            {
                // These literals are the same strings as States.Locked and States.StaticLocked and
                // must match the prime machine's state names.
                if (_primeMilestoneStates.IsInState("locked") || _primeMilestoneStates.IsInState("static_locked"))
                {
                    PrimeMilestoneStates_Unlocked();
                }
                BundleAnim_Unlocked();
            }
            else
            {
                if (_primeMilestoneStates.IsInState("empty") || _primeMilestoneStates.IsInState("unlocked"))
                {
                    PrimeMilestoneStates_UnlockedToLocked();
                }
                BundleAnim_Default();
            }
        }
        
        /// <summary>
        /// Position 3 sends intro3, while 0 or 7 sends static, because the table only holds
        /// positions 1 to 6.
        /// </summary>
        public void SetMilestoneIntroAnimState(int position)
        {
            (_milestonesIntroStatesActions.ContainsKey(position) ? _milestonesIntroStatesActions[position] : MilestoneAnimationStates_Static).Invoke();
        }

        /// <summary>
        /// From here on, each helper sends one named event straight to one machine through
        /// SendEvent and returns without waiting. The names match the States constants.
        /// </summary>
        public void MilestonePointsStates_Empty()
        {
            _milestonePointsStates.StateMachine.SendEvent("empty");
        }

        public void MilestonePointsStates_Intro()
        {
            _milestonePointsStates.StateMachine.SendEvent("intro");
        }

        public void MilestonePointsUpgradeStates_Empty()
        {
            _milestonePointsUpgradeStates.StateMachine.SendEvent("empty");
        }

        public void MilestonePointsUpgradeStates_Unreached()
        {
            _milestonePointsUpgradeStates.StateMachine.SendEvent("unreached");
        }

        public void MilestonePointsUpgradeStates_ReachedAnimation()
        {
            _milestonePointsUpgradeStates.StateMachine.SendEvent("reachedAnimation");
        }

        public void MilestonePointsUpgradeStates_Reached()
        {
            _milestonePointsUpgradeStates.StateMachine.SendEvent("reached");
        }

        public void DeltaBtn_Up()
        {
            _deltaBtn.StateMachine.SendEvent("up");
        }

        public void MilestoneAnimationStates_Empty()
        {
            _milestoneAnimationStates.StateMachine.SendEvent("empty");
        }

        /// <summary>
        /// Intro1 to Intro6 are the targets of _milestonesIntroStatesActions, indexed by position.
        /// </summary>
        public void MilestoneAnimationStates_Intro1()
        {
            _milestoneAnimationStates.StateMachine.SendEvent("intro1");
        }

        public void MilestoneAnimationStates_Intro2()
        {
            _milestoneAnimationStates.StateMachine.SendEvent("intro2");
        }

        public void MilestoneAnimationStates_Intro3()
        {
            _milestoneAnimationStates.StateMachine.SendEvent("intro3");
        }

        public void MilestoneAnimationStates_Intro4()
        {
            _milestoneAnimationStates.StateMachine.SendEvent("intro4");
        }

        public void MilestoneAnimationStates_Intro5()
        {
            _milestoneAnimationStates.StateMachine.SendEvent("intro5");
        }

        public void MilestoneAnimationStates_Intro6()
        {
            _milestoneAnimationStates.StateMachine.SendEvent("intro6");
        }

        public void MilestoneAnimationStates_Static()
        {
            _milestoneAnimationStates.StateMachine.SendEvent("static");
        }

        public void BasicMilestoneShowStates_Hide()
        {
            _basicMilestoneShowStates.StateMachine.SendEvent("hide");
        }

        public void BasicMilestoneShowStates_Show()
        {
            _basicMilestoneShowStates.StateMachine.SendEvent("show");
        }

        public void BasicTypeMilestoneStates_Normal()
        {
            _basicTypeMilestoneStates.StateMachine.SendEvent("normal");
        }

        public void BasicTypeMilestoneStates_Final()
        {
            _basicTypeMilestoneStates.StateMachine.SendEvent("final");
        }

        public void RegularBundlesStates_Bundle()
        {
            _regularBundlesStates.StateMachine.SendEvent("bundle");
        }

        public void RegularBundlesStates_RegularNormal()
        {
            _regularBundlesStates.StateMachine.SendEvent("regularNormal");
        }

        public void RegularBundlesStates_RegularFinal()
        {
            _regularBundlesStates.StateMachine.SendEvent("regularFinal");
        }

        public void CheckStates_Empty()
        {
            _checkStates.StateMachine.SendEvent("empty");
        }

        /// <summary>
        /// SetMilestoneChecked chooses between this event and checked.
        /// </summary>
        public void CheckStates_Check()
        {
            _checkStates.StateMachine.SendEvent("check");
        }

        public void CheckStates_Checked()
        {
            _checkStates.StateMachine.SendEvent("checked");
        }

        public void BasicTypeMilestoneStatesmilestoneBtn_Up()
        {
            _basicTypeMilestoneStatesmilestoneBtn.StateMachine.SendEvent("up");
        }

        public void PrimeMilestoneShowStates_Hide()
        {
            _primeMilestoneShowStates.StateMachine.SendEvent("hide");
        }

        public void PrimeMilestoneShowStates_Show()
        {
            _primeMilestoneShowStates.StateMachine.SendEvent("show");
        }

        public void PrimeTypeMilestoneStates_Normal()
        {
            _primeTypeMilestoneStates.StateMachine.SendEvent("normal");
        }

        public void PrimeTypeMilestoneStates_Final()
        {
            _primeTypeMilestoneStates.StateMachine.SendEvent("final");
        }

        /// <summary>
        /// Sent by RefreshMilestonePrimeState when the prime part becomes inactive.
        /// </summary>
        public void BundleAnim_Default()
        {
            _bundleAnim.StateMachine.SendEvent("default");
        }

        public void BundleAnim_Changed()
        {
            _bundleAnim.StateMachine.SendEvent("changed");
        }

        /// <summary>
        /// Sent by SetReachState, SetMilestoneChecked and most prime methods whenever a milestone
        /// is reached, checked or active.
        /// </summary>
        public void BundleAnim_Unlocked()
        {
            _bundleAnim.StateMachine.SendEvent("unlocked");
        }

        public void PrimeBundlesStates_Bundle()
        {
            _primeBundlesStates.StateMachine.SendEvent("bundle");
        }

        public void PrimeBundlesStates_PrimeNormal()
        {
            _primeBundlesStates.StateMachine.SendEvent("primeNormal");
        }

        public void PrimeBundlesStates_PrimeFinal()
        {
            _primeBundlesStates.StateMachine.SendEvent("primeFinal");
        }

        /// <summary>
        /// SetPrimeMilestoneLocked, SetPrimeMilestoneCheckedAsync and RefreshMilestonePrimeState
        /// choose among these prime events. RefreshMilestonePrimeState also reads the current state
        /// using the same names.
        /// </summary>
        public void PrimeMilestoneStates_Empty()
        {
            _primeMilestoneStates.StateMachine.SendEvent("empty");
        }

        public void PrimeMilestoneStates_Locked()
        {
            _primeMilestoneStates.StateMachine.SendEvent("locked");
        }

        public void PrimeMilestoneStates_Unlocked()
        {
            _primeMilestoneStates.StateMachine.SendEvent("unlocked");
        }

        public void PrimeMilestoneStates_Missed()
        {
            _primeMilestoneStates.StateMachine.SendEvent("missed");
        }

        public void PrimeMilestoneStates_Check()
        {
            _primeMilestoneStates.StateMachine.SendEvent("check");
        }

        public void PrimeMilestoneStates_UnlockedToLocked()
        {
            _primeMilestoneStates.StateMachine.SendEvent("unlockedToLocked");
        }

        /// <summary>
        /// This event name uses an underscore, unlike the camel-cased names around it, and it must
        /// match the scene exactly.
        /// </summary>
        public void PrimeMilestoneStates_ClickLocked()
        {
            _primeMilestoneStates.StateMachine.SendEvent("click_locked");
        }

        public void PrimeMilestoneStates_StaticLocked()
        {
            _primeMilestoneStates.StateMachine.SendEvent("static_locked");
        }

        public void PrimeMilestoneStates_Checked()
        {
            _primeMilestoneStates.StateMachine.SendEvent("checked");
        }

        public void PrimeTypeMilestoneStatesmilestoneBtn_Up()
        {
            _primeTypeMilestoneStatesmilestoneBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Awaitable counterparts of the helpers above. Each posts its event through
        /// PostStateMachineEventAsync and returns that task, and the default token can never be
        /// cancelled. Unlike in the crafting sticky control, cancellation is not caught here, so it
        /// reaches the caller.
        /// </summary>
        public Task MilestonePointsStates_Intro_Async(CancellationToken token = default)
        {
            return _milestonePointsStates.PostStateMachineEventAsync("intro", token);
        }

        public Task MilestonePointsUpgradeStates_ReachedAnimation_Async(CancellationToken token = default)
        {
            return _milestonePointsUpgradeStates.PostStateMachineEventAsync("reachedAnimation", token);
        }

        public Task MilestonePointsUpgradeStates_Reached_Async(CancellationToken token = default)
        {
            return _milestonePointsUpgradeStates.PostStateMachineEventAsync("reached", token);
        }

        public Task MilestoneAnimationStates_Intro1_Async(CancellationToken token = default)
        {
            return _milestoneAnimationStates.PostStateMachineEventAsync("intro1", token);
        }

        public Task MilestoneAnimationStates_Intro2_Async(CancellationToken token = default)
        {
            return _milestoneAnimationStates.PostStateMachineEventAsync("intro2", token);
        }

        public Task MilestoneAnimationStates_Intro3_Async(CancellationToken token = default)
        {
            return _milestoneAnimationStates.PostStateMachineEventAsync("intro3", token);
        }

        public Task MilestoneAnimationStates_Intro4_Async(CancellationToken token = default)
        {
            return _milestoneAnimationStates.PostStateMachineEventAsync("intro4", token);
        }

        public Task MilestoneAnimationStates_Intro5_Async(CancellationToken token = default)
        {
            return _milestoneAnimationStates.PostStateMachineEventAsync("intro5", token);
        }

        public Task MilestoneAnimationStates_Intro6_Async(CancellationToken token = default)
        {
            return _milestoneAnimationStates.PostStateMachineEventAsync("intro6", token);
        }

        public Task MilestoneAnimationStates_Static_Async(CancellationToken token = default)
        {
            return _milestoneAnimationStates.PostStateMachineEventAsync("static", token);
        }

        public Task BasicTypeMilestoneStates_Normal_Async(CancellationToken token = default)
        {
            return _basicTypeMilestoneStates.PostStateMachineEventAsync("normal", token);
        }

        public Task BasicTypeMilestoneStates_Final_Async(CancellationToken token = default)
        {
            return _basicTypeMilestoneStates.PostStateMachineEventAsync("final", token);
        }

        public Task RegularBundlesStates_Bundle_Async(CancellationToken token = default)
        {
            return _regularBundlesStates.PostStateMachineEventAsync("bundle", token);
        }

        public Task RegularBundlesStates_RegularNormal_Async(CancellationToken token = default)
        {
            return _regularBundlesStates.PostStateMachineEventAsync("regularNormal", token);
        }

        public Task RegularBundlesStates_RegularFinal_Async(CancellationToken token = default)
        {
            return _regularBundlesStates.PostStateMachineEventAsync("regularFinal", token);
        }

        public Task CheckStates_Check_Async(CancellationToken token = default)
        {
            return _checkStates.PostStateMachineEventAsync("check", token);
        }

        public Task PrimeTypeMilestoneStates_Normal_Async(CancellationToken token = default)
        {
            return _primeTypeMilestoneStates.PostStateMachineEventAsync("normal", token);
        }

        public Task PrimeTypeMilestoneStates_Final_Async(CancellationToken token = default)
        {
            return _primeTypeMilestoneStates.PostStateMachineEventAsync("final", token);
        }

        public Task BundleAnim_Default_Async(CancellationToken token = default)
        {
            return _bundleAnim.PostStateMachineEventAsync("default", token);
        }

        public Task BundleAnim_Changed_Async(CancellationToken token = default)
        {
            return _bundleAnim.PostStateMachineEventAsync("changed", token);
        }

        public Task PrimeBundlesStates_Bundle_Async(CancellationToken token = default)
        {
            return _primeBundlesStates.PostStateMachineEventAsync("bundle", token);
        }

        public Task PrimeBundlesStates_PrimeNormal_Async(CancellationToken token = default)
        {
            return _primeBundlesStates.PostStateMachineEventAsync("primeNormal", token);
        }

        public Task PrimeBundlesStates_PrimeFinal_Async(CancellationToken token = default)
        {
            return _primeBundlesStates.PostStateMachineEventAsync("primeFinal", token);
        }

        public Task PrimeMilestoneStates_Locked_Async(CancellationToken token = default)
        {
            return _primeMilestoneStates.PostStateMachineEventAsync("locked", token);
        }

        public Task PrimeMilestoneStates_Unlocked_Async(CancellationToken token = default)
        {
            return _primeMilestoneStates.PostStateMachineEventAsync("unlocked", token);
        }

        /// <summary>
        /// SetPrimeMilestoneCheckedAsync and ForceSetPrimeMilestoneCheckedAsync call this without a
        /// token, so their check animation cannot be cancelled through one.
        /// </summary>
        public Task PrimeMilestoneStates_Check_Async(CancellationToken token = default)
        {
            return _primeMilestoneStates.PostStateMachineEventAsync("check", token);
        }

        public Task PrimeMilestoneStates_UnlockedToLocked_Async(CancellationToken token = default)
        {
            return _primeMilestoneStates.PostStateMachineEventAsync("unlockedToLocked", token);
        }

        public Task PrimeMilestoneStates_ClickLocked_Async(CancellationToken token = default)
        {
            return _primeMilestoneStates.PostStateMachineEventAsync("click_locked", token);
        }

        public Task PrimeMilestoneStates_StaticLocked_Async(CancellationToken token = default)
        {
            return _primeMilestoneStates.PostStateMachineEventAsync("static_locked", token);
        }

        public Task PrimeMilestoneStates_Checked_Async(CancellationToken token = default)
        {
            return _primeMilestoneStates.PostStateMachineEventAsync("checked", token);
        }

        /// <summary>
        /// The lookups are nested, with each searching under a node found earlier, so the order
        /// matters. Ids that appear more than once in the scene, such as milestoneBtn, check and
        /// groupIconsHolder, resolve to different nodes because they are searched under different
        /// parents.
        /// </summary>
        protected override void InitializeComponents()
        {
            _milestonePointsStates = _sceneObject.FindById<ControlNode>("milestonePointsStates");
            _milestoneAnimationStates = _sceneObject.FindById<ControlNode>("milestoneAnimationStates");
            // Found inside milestonePointsStates, so the points text and delta button sit under
            // the points machine.
            _milestonePointsUpgradeStates = _milestonePointsStates.FindById<ControlNode>("milestonePointsUpgradeStates");
            _basicMilestoneShowStates = _milestoneAnimationStates.FindById<ControlNode>("basicMilestoneShowStates");
            _primeMilestoneShowStates = _milestoneAnimationStates.FindById<ControlNode>("primeMilestoneShowStates");
            _tooltipDeltaHolder = _milestoneAnimationStates.FindById<ControlNode>("tooltipDeltaHolder");
            _basic_tooltip_placeholder = _milestoneAnimationStates.FindById<ControlNode>("basic_tooltip_placeholder");
            _prime_tooltip_placeholder = _milestoneAnimationStates.FindById<ControlNode>("prime_tooltip_placeholder");
            _milestonePointsAmountTxt = _milestonePointsUpgradeStates.FindById<BitmapTextNode>("milestonePointsAmountTxt");
            _deltaBtn = _milestonePointsUpgradeStates.FindById<ButtonNode>("deltaBtn");
            _basicTypeMilestoneStates = _basicMilestoneShowStates.FindById<ControlNode>("basicTypeMilestoneStates");
            _primeTypeMilestoneStates = _primeMilestoneShowStates.FindById<ControlNode>("primeTypeMilestoneStates");
            _regularBundlesStates = _basicTypeMilestoneStates.FindById<ControlNode>("regularBundlesStates");
            _checkStates = _basicTypeMilestoneStates.FindById<ControlNode>("checkStates");
            // bundleAnim lives under the prime type machine, and the prime bundle holder is found
            // under bundleAnim further down.
            _bundleAnim = _primeTypeMilestoneStates.FindById<ControlNode>("bundleAnim");
            _primeMilestoneStates = _primeTypeMilestoneStates.FindById<ControlNode>("primeMilestoneStates");
            _basicTypeMilestoneStatesmilestoneBtn = _basicTypeMilestoneStates.FindById<ButtonNode>("milestoneBtn");
            _primeTypeMilestoneStatesmilestoneBtn = _primeTypeMilestoneStates.FindById<ButtonNode>("milestoneBtn");
            _groupIconsHolder = _regularBundlesStates.FindById<ContainerNode>("groupIconsHolder");
            _primeBundlesStates = _bundleAnim.FindById<ControlNode>("primeBundlesStates");
            _checkStatescheck = _checkStates.FindById<ContainerNode>("check");
            _primeMilestoneStatescheck = _primeMilestoneStates.FindById<ContainerNode>("check");
            _primeBundlesStatesgroupIconsHolder = _primeBundlesStates.FindById<ContainerNode>("groupIconsHolder");
            _lock = _primeMilestoneStatescheck.FindById<RenderStatesNode>("lock");
            // Base initialization runs only after every field has been set.
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names kept as constants. The helpers above use string literals, so changing a name
        /// means editing both places.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Unreached = "unreached";
            public const string ReachedAnimation = "reachedAnimation";
            public const string Reached = "reached";
            public const string Up = "up";
            public const string Intro1 = "intro1";
            public const string Intro2 = "intro2";
            public const string Intro3 = "intro3";
            public const string Intro4 = "intro4";
            public const string Intro5 = "intro5";
            public const string Intro6 = "intro6";
            public const string Static = "static";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Normal = "normal";
            public const string Final = "final";
            public const string Bundle = "bundle";
            public const string RegularNormal = "regularNormal";
            public const string RegularFinal = "regularFinal";
            public const string Check = "check";
            public const string Checked = "checked";
            public const string Default = "default";
            public const string Changed = "changed";
            public const string Unlocked = "unlocked";
            public const string PrimeNormal = "primeNormal";
            public const string PrimeFinal = "primeFinal";
            public const string Locked = "locked";
            public const string Missed = "missed";
            public const string UnlockedToLocked = "unlockedToLocked";
            public const string ClickLocked = "click_locked";
            public const string StaticLocked = "static_locked";
        }
    }
}
