/*
 * Controls the scroll replacement area of the toaster popup, where a new scroll on the left side
 * is shown beside a replacement scroll on the right. It exposes holders for scroll visuals,
 * potential rewards, odds disclosure, gems and per-slot timers. It also forwards the pass and
 * open-now button clicks as events and re-raises three named scene events. OnInitialize builds
 * slot-indexed animation and timer lists and attaches event filters from the node fields, so
 * InitializeComponents must have resolved them. Slot indices 0, 1 and 2 stand for left, middle and
 * right throughout.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using TelmeRia.Core;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Events.Filters;


namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts;

[SceneResource("HatchingGifts/ToasterPopup/scrollReplacementArea.object")]
public class HatchingGiftsScrollReplacementAreaUiControl : UiControl, IOddsHolderUiControl
{
    #region Events

    /// <summary>
    /// Subscribing forwards straight to the button, so it needs _btnPass resolved by
    /// InitializeComponents; while the field is null the accessor throws. No handler is stored in
    /// this class.
    /// </summary>
    public event Action PassClicked
    {
        add => _btnPass.Clicked += value;
        remove => _btnPass.Clicked -= value;
    }

    /// <summary>
    /// Same forwarding for the open-now button, with the same need for _btnOpenNow to be resolved
    /// first.
    /// </summary>
    public event Action OpenNowClicked
    {
        add => _btnOpenNow.Clicked += value;
        remove => _btnOpenNow.Clicked -= value;
    }

    #endregion

    #region States

    /// <summary>
    /// Event names for the scene state machines; only the three outro names are read in this class,
    /// by the replace animations.
    /// </summary>
    public static class States
    {
        public const string Empty = "empty";
        public const string Intro = "intro";
        public const string OutroToLeft = "outroToLeft";
        public const string OutroToCenter = "outroToCenter";
        public const string OutroToRight = "outroToRight";

        public const string LeftIntro = "leftIntro";
        public const string LeftStatic = "leftStatic";
        public const string LeftToLeft = "leftToLeft";
        public const string LeftToCenter = "leftToCenter";
        public const string LeftToRight = "leftToRight";
        public const string LeftHide = "leftHide";

        public const string Up = "up";

        public const string RightIntro = "rightIntro";
        public const string RightStatic = "rightStatic";
        public const string RightOutro = "rightOutro";
        public const string RightHide = "rightHide";
    }

    #endregion

    #region Model

    /// <summary>
    /// One async animation per slot index, filled in OnInitialize; until then it is empty and every
    /// index falls outside it.
    /// </summary>
    private IReadOnlyList<System.Func<CancellationToken, Task>> _replaceScrollAnimations = [];

    /// <summary>
    /// Holds the three timer containers in slot order, copied from the fields when OnInitialize
    /// runs; it is empty before that.
    /// </summary>
    public IReadOnlyList<ContainerNode> TimerHolders { get; private set; } = [];

    #endregion

    #region Nodes

    // ReSharper disable InconsistentNaming
    protected ControlNode _scrollReplacementStates;
    protected ControlNode _leftSideStates;
    protected ControlNode _rightSideStates;
    protected RenderStatesNode _oddsDisclosureHolder;
    protected ButtonNode _btnPass;
    protected RenderStatesNode _gemsAreaHolder;
    protected ContainerNode _timerHolderLeft;
    protected ContainerNode _timerHolderMiddle;
    protected ContainerNode _timerHolderRight;
    protected ButtonNode _btnOpenNow;
    protected BitmapTextNode _leftSideStatestxtTitle;
    protected BitmapTextNode _rightSideStatestxtTitle;
    protected RenderStatesNode _leftSideStatesscrollHolder;
    protected RenderStatesNode _rightSideStatesscrollHolder;
    protected RenderStatesNode _leftSideStatesrewardHolder;
    protected RenderStatesNode _rightSideStatesrewardHolder;
    protected BitmapTextNode _gemsValue;
    protected LinearLayoutGroupNode _gemsIconHolder;

    // ReSharper restore InconsistentNaming

    public ContainerNode GemsAreaHolder => _gemsAreaHolder;

    /// <summary>
    /// The left side holds the new scroll and its rewards, and the right side holds the replacement
    /// scroll and its rewards.
    /// </summary>
    public ContainerNode NewScrollHolder => _leftSideStatesscrollHolder;
    public ContainerNode ReplacementScrollHolder => _rightSideStatesscrollHolder;
    public ContainerNode NewScrollPotentialRewardsHolder => _leftSideStatesrewardHolder;
    public ContainerNode ReplacementScrollPotentialRewardsHolder => _rightSideStatesrewardHolder;
    public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

    #endregion

    #region Constructors

    public HatchingGiftsScrollReplacementAreaUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    #endregion

    #region UiControl

    protected override void OnInitialize()
    {
        base.OnInitialize();

        // The event filters dereference the state nodes and the timer list copies the holder
        // fields here, so both need resolved nodes; the animation lambdas read their node only
        // when run.
        InitializeReplaceScrollAnimations();
        AddEventFilters();
        InitializeTimerHolders();

    }

    #endregion

    #region Public Methods

    public Task ReplaceScrollAnimationAsync(int slotIndex, CancellationToken token)
    {
        // Returns whatever PostStateMachineEventAsync returns for this slot's event; for example,
        // slot 2 posts outroToRight.
        return RunAnimationInternal(_replaceScrollAnimations, slotIndex, token);
    }

    public void SetOpenNowGemsAmount(double amount)
    {
        _gemsValue.TextRenderer.Text = amount.ToCommaSeparatedString();
    }

    public void SetOpenNowGemIcon(LayoutElementUiControlBase? icon)
    {
        if (icon != null)
        {
            // A null icon is ignored; a non-null one is placed under the gem icon layout group
            // inside the open-now button.
            _gemsIconHolder.AddLayoutElementAsChild(icon);
        }
    }

    #endregion

    #region Helpers

    private Task RunAnimationInternal(IReadOnlyList<Func<CancellationToken, Task>> animations, int slotIndex, CancellationToken token)
    {
        // Indices outside the list, such as 3 or -1, yield an already completed task, so callers
        // can await without checking first.
        if (slotIndex < 0 || slotIndex >= animations.Count)
        {
            return Task.CompletedTask;
        }

        return animations[slotIndex]?.Invoke(token);
    }

    private void InitializeReplaceScrollAnimations()
    {
        // The lambdas read _scrollReplacementStates each time they run. List order maps slot 0 to
        // outroToLeft, 1 to outroToCenter and 2 to outroToRight.
        _replaceScrollAnimations =
        [
            (token) => _scrollReplacementStates.PostStateMachineEventAsync(States.OutroToLeft, token),
            (token) => _scrollReplacementStates.PostStateMachineEventAsync(States.OutroToCenter, token),
            (token) => _scrollReplacementStates.PostStateMachineEventAsync(States.OutroToRight, token)
        ];
    }

    private void InitializeTimerHolders()
    {
        TimerHolders =
        [
            _timerHolderLeft,
            _timerHolderMiddle,
            _timerHolderRight
        ];
    }

    public void HideTimer()
    {
        // Picks the first holder, in left, middle, right order, that has any child at all, even a
        // child that is not a timer; later holders are never examined.
        var holder = TimerHolders.FirstOrDefault(h => h.Children.Count > 0);
        if (holder == null)
        {
            return;
        }

        // If that holder has no timer control the null-conditional call does nothing; otherwise
        // the first timer found is sent to its empty state.
        holder
            .Children
            .OfType<HatchingGiftsToasterScrollTimerUiControl>()
            .FirstOrDefault()
            ?.TimerStates_Empty();
    }

    public void SetTimer(int slotIndex, TimeSpan timeLeft)
    {
        // Invalid slot indices are ignored, and a holder without a timer control is skipped
        // silently through the null-conditional call.
        if (slotIndex < 0 || slotIndex >= TimerHolders.Count)
        {
            return;
        }

        TimerHolders[slotIndex]
            .Children
            .OfType<HatchingGiftsToasterScrollTimerUiControl>()
            .FirstOrDefault()
            ?.SetTimer(timeLeft);
    }

    #endregion

    #region Event Filters

    /// <summary>
    /// Raised when the scene emits the event of the same name, through the filters attached in
    /// AddEventFilters; each stays null while nobody subscribes.
    /// </summary>
    public event Action? RightScrollEntered;
    public event Action? RibbonDisappeared;
    public event Action? NewScrollEnteredInToaster;

    private void AddEventFilters()
    {
        // Two events are matched on the right side state node and one on the outer replacement
        // state node, so each name must be emitted under that node.
        _rightSideStates.EventFilters.Add(
            new EventFilterByEventName(
                "RightScrollEntered",
                OnRightScrollEntered
                )
            );
        _rightSideStates.EventFilters.Add(
            new EventFilterByEventName(
                "RibbonDisappeared",
                OnRibbonDisappeared
            )
        );

        _scrollReplacementStates.EventFilters.Add(
            new EventFilterByEventName(
                "NewScrollEnteredInToaster",
                OnNewScrollEnteredInToaster
            )
        );
    }

    /// <summary>
    /// Virtual so subclasses can react to the event; an override that does not call base stops
    /// subscribers from hearing it.
    /// </summary>
    protected virtual void OnRightScrollEntered()
    {
        RightScrollEntered?.Invoke();
    }

    protected virtual void OnRibbonDisappeared()
    {
        RibbonDisappeared?.Invoke();
    }

    protected virtual void OnNewScrollEnteredInToaster()
    {
        NewScrollEnteredInToaster?.Invoke();
    }

    #endregion


    public void SetScrollTitles(string newScroll, string replacementScroll)
    {
        // A name of jasper in any letter case is shown as Jade. The comparison uses
        // culture-sensitive ToLower, and a null name throws.
        newScroll = newScroll.ToLower() == "jasper" ? "Jade" : newScroll;
        replacementScroll = replacementScroll.ToLower() == "jasper" ? "Jade" : replacementScroll;

        // Both titles are upper-cased after the substitution, so jasper ends up as JADE.
        _leftSideStatestxtTitle.TextRenderer.Text = newScroll.ToUpper();
        _rightSideStatestxtTitle.TextRenderer.Text = replacementScroll.ToUpper();
    }

    #region Swof - MLlix6u31piey8ssAXHK
    // DO NOT MODIFY THIS SECTION
    // AUTO GENERATED CODE

    public void ScrollReplacementStates_Empty() =>
        _scrollReplacementStates.StateMachine.SendEvent("empty");

    public void ScrollReplacementStates_Intro() =>
        _scrollReplacementStates.StateMachine.SendEvent("intro");

    public void ScrollReplacementStates_OutroToLeft() =>
        _scrollReplacementStates.StateMachine.SendEvent("outroToLeft");

    public void ScrollReplacementStates_OutroToCenter() =>
        _scrollReplacementStates.StateMachine.SendEvent("outroToCenter");

    public void ScrollReplacementStates_OutroToRight() =>
        _scrollReplacementStates.StateMachine.SendEvent("outroToRight");

    public void LeftSideStates_LeftIntro() =>
        _leftSideStates.StateMachine.SendEvent("leftIntro");

    public void LeftSideStates_LeftStatic() =>
        _leftSideStates.StateMachine.SendEvent("leftStatic");

    public void LeftSideStates_LeftToLeft() =>
        _leftSideStates.StateMachine.SendEvent("leftToLeft");

    public void LeftSideStates_LeftToCenter() =>
        _leftSideStates.StateMachine.SendEvent("leftToCenter");

    public void LeftSideStates_LeftToRight() =>
        _leftSideStates.StateMachine.SendEvent("leftToRight");

    public void LeftSideStates_LeftHide() =>
        _leftSideStates.StateMachine.SendEvent("leftHide");

    public void BtnPass_Up() =>
        _btnPass.StateMachine.SendEvent("up");

    public void RightSideStates_RightIntro() =>
        _rightSideStates.StateMachine.SendEvent("rightIntro");

    public void RightSideStates_RightStatic() =>
        _rightSideStates.StateMachine.SendEvent("rightStatic");

    public void RightSideStates_RightOutro() =>
        _rightSideStates.StateMachine.SendEvent("rightOutro");

    public void RightSideStates_RightHide() =>
        _rightSideStates.StateMachine.SendEvent("rightHide");

    public void BtnOpenNow_Up() =>
        _btnOpenNow.StateMachine.SendEvent("up");

    protected override void InitializeComponents()
    {
        // ReSharper disable InconsistentNaming
        _scrollReplacementStates = _sceneObject.FindById<ControlNode>("scrollReplacementStates");
        // Nodes are looked up under their parent state nodes. Because txtTitle, scrollHolder and
        // rewardHolder exist on both sides, the parent decides which one each field gets.
        _leftSideStates = _scrollReplacementStates.FindById<ControlNode>("leftSideStates");
        _rightSideStates = _scrollReplacementStates.FindById<ControlNode>("rightSideStates");
        _oddsDisclosureHolder = _scrollReplacementStates.FindById<RenderStatesNode>("OddsDisclosureHolder");
        _btnPass = _leftSideStates.FindById<ButtonNode>("btnPass");
        _gemsAreaHolder = _leftSideStates.FindById<RenderStatesNode>("gemsAreaHolder");
        _timerHolderLeft = _leftSideStates.FindById<ContainerNode>("timerHolderLeft");
        _timerHolderMiddle = _leftSideStates.FindById<ContainerNode>("timerHolderMiddle");
        _timerHolderRight = _leftSideStates.FindById<ContainerNode>("timerHolderRight");
        _btnOpenNow = _rightSideStates.FindById<ButtonNode>("btnOpenNow");
        _leftSideStatestxtTitle = _leftSideStates.FindById<BitmapTextNode>("txtTitle");
        _rightSideStatestxtTitle = _rightSideStates.FindById<BitmapTextNode>("txtTitle");
        _leftSideStatesscrollHolder = _leftSideStates.FindById<RenderStatesNode>("scrollHolder");
        _rightSideStatesscrollHolder = _rightSideStates.FindById<RenderStatesNode>("scrollHolder");
        _leftSideStatesrewardHolder = _leftSideStates.FindById<RenderStatesNode>("rewardHolder");
        _rightSideStatesrewardHolder = _rightSideStates.FindById<RenderStatesNode>("rewardHolder");
        // The gems text and the icon holder are found inside the open-now button node.
        _gemsValue = _btnOpenNow.FindById<BitmapTextNode>("gemsValue");
        _gemsIconHolder = _btnOpenNow.FindById<LinearLayoutGroupNode>("gemsIconHolder");
        // ReSharper restore InconsistentNaming

        base.InitializeComponents();
    }

    #endregion
}
