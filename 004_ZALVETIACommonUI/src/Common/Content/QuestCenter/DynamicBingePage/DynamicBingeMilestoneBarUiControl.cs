/*
 * Wraps a row of milestone checkpoints in a horizontal scroll area that is built at run time.
 * OnInitialize remembers the row's original parent. UpdateScrollAreaAsync then detaches the row,
 * hosts it in a fresh ScrollAreaNode added to that parent and can animate to a position.
 * RemoveScrollArea undoes all of this before each rebuild. The scroll methods turn a fraction into
 * a pixel offset through AdjustScrollPercentage, and UpdateScrollAreaAfterInsert resizes the area
 * after checkpoints are added.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Utils;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DynamicBingePage
{
    [SceneResource("QuestCenter/DynamicBingePage/progressBar.object", AsyncStates.LoadInBackground)]
    public class DynamicBingeMilestoneBarUiControl : UiControl
    {
        /// <summary>
        /// Subscribers attach to this control rather than to the scroll area, so they stay attached
        /// each time UpdateScrollAreaAsync replaces _scrollArea.
        /// </summary>
        public event Action<Vector2D> OnScroll
        {
            add => _onScroll += value;
            remove => _onScroll -= value;
        }

        public LinearLayoutGroupNode CheckPointHolder => _checkPointContainer;

        private const int ScrollToDuration = 1000;
        private const float ScrollToEndValue = 1f;

        /// <summary>
        /// The row's original parent, captured in OnInitialize. The scroll area is added here, and
        /// the row is returned here when the area is removed.
        /// </summary>
        private ContainerNode _scrollContentOwner;
        private ScrollAreaNode _scrollArea;
        /// <summary>
        /// The parent's height at the last rebuild, reused by UpdateScrollAreaAfterInsert so the
        /// touch strip keeps the same vertical extent.
        /// </summary>
        private int _scrollAreaTouchableHeight;
        private Action<Vector2D> _onScroll;
        /// <summary>
        /// Set only by Setup and false and 0 until then, so Setup must precede
        /// UpdateScrollAreaAsync for the padding to count.
        /// </summary>
        private bool _addPaddingToRight;
        private int _paddingValue;

        protected ControlNode _progressContentStates;
        protected LinearLayoutGroupNode _checkPointContainer;

        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
        }

        public DynamicBingeMilestoneBarUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Setup(bool addPaddingToRight, int paddingValue)
        {
            _addPaddingToRight = addPaddingToRight;
            _paddingValue = paddingValue;
        }

        #region protected UiControl methods

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Needs _checkPointContainer already assigned by InitializeComponents. If the parent
            // is not a ContainerNode this stays null and the later AddChild calls throw.
            _scrollContentOwner = _checkPointContainer.Parent as ContainerNode;
        }

        #endregion

        #region public methods

        public Task PlayIntroAnimationAsync(CancellationToken token)
        {
            return _progressContentStates.PostStateMachineEventAsync(States.Intro, token);
        }

        /// <summary>
        /// Rebuilds from scratch and may be called repeatedly. It is the only place _scrollArea is
        /// created, so the other scroll methods need it to have run first.
        /// </summary>
        public async Task UpdateScrollAreaAsync(float scrollPercentage, CancellationToken cancellationToken, bool skipScrolling = false)
        {
            RemoveScrollArea();
            
            _checkPointContainer.AbstractLayoutGroup.GetElementInfo(out var groupInfo);
            // The group's minimum width covers all checkpoints. For example, 1800 plus padding 200
            // gives a content width of 2000.
            var contentWidth = groupInfo.Width.MinimumSize;
            if (_addPaddingToRight)
            {
                contentWidth += _paddingValue;
            }

            _scrollAreaTouchableHeight = _checkPointContainer.Parent.BoundingRect.Height;
            // The strip starts one parent height above the origin and spans two heights. For
            // example, height 120 gives y from -120 to 120. Its width is the row's current visible
            // width.
            var scrollAreaTouchableRect = new Rectangle(0, -_scrollAreaTouchableHeight, _checkPointContainer.BoundingRect.Width, 2 * _scrollAreaTouchableHeight);
            _scrollArea =
                new ScrollAreaNode(Game, new Size(contentWidth, 0), 0)
                {
                    TouchableArea = scrollAreaTouchableRect,
                    BoundingRect = scrollAreaTouchableRect,
                    ScrollBehaviour = new ModifyContentOffsetScrollBehavior(FramePulse)
                    {
                        Sensitivity = 0.7f,
                        Resistance = 100,
                        SpringStiffness = 3f
                    }
                };

            // The row must leave its current parent before AddContent can host it.
            if (_checkPointContainer.Parent is ContainerNode container)
            {
                container.RemoveChild(_checkPointContainer);
            }

            _scrollArea.Scroll += OnScrollInternal;
            _scrollArea.AddContent(_checkPointContainer);

            _scrollContentOwner.AddChild(_scrollArea);

            // Lays out the checkpoints in their new host before the scroll target is computed from
            // ContentSize.
            _checkPointContainer.UpdateLayout();

            // With skipScrolling set, scrollPercentage is ignored and the area keeps its initial
            // offset.
            if (!skipScrolling)
            {
                await ScrollToAsync(scrollPercentage, cancellationToken);
            }
        }

        private void OnScrollInternal(Vector2D scrollOffset)
        {
            _onScroll?.Invoke(scrollOffset);
        }

        public async Task ScrollToAsync(float scrollPercentage, CancellationToken token, bool fromCurrentScrollPosition = false)
        {
            var scrollPercent = AdjustScrollPercentage(scrollPercentage);

            // Stops ongoing inertial motion so it does not fight the animation.
            if (_scrollArea.ScrollBehaviour is ModifyContentOffsetScrollBehavior scrollBehavior)
            {
                scrollBehavior.ShouldContinueScrolling = false;
            }

            using (var balanceAnimator = new Animator(FramePulse))
            {
                // Each frame moves the area to the interpolated pixel offset. Unless
                // fromCurrentScrollPosition is set, the animation starts at offset 0. The animator
                // is disposed whether the interpolation finishes or is cancelled.
                await balanceAnimator.InterpolateAsync(
                    (float) ScrollToDuration,
                    fromCurrentScrollPosition ? CalculateCurrentScrollPosition() : 0,
                    scrollPercent,
                    value => { _scrollArea.ScrollTo(new Vector2D(value, 0)); },
                    MathHelper.LinearInterpolation,
                    null,
                    token);
            }
        }

        /// <summary>
        /// Returns false when no scroll area exists. Otherwise it returns true while the offset is
        /// at most the content width minus two visible widths. For example, content 2000 and
        /// visible width 500 give a threshold of 1000, so offset 900 returns true.
        /// </summary>
        public bool IsUserDoesNotSeeFinalMilestone()
        {
            var scrollAreaWidth = _scrollArea?.ContentSize.Width;
            return scrollAreaWidth != null && _scrollArea.ContentOffset.X <= scrollAreaWidth - _checkPointContainer.BoundingRect.Width * 2;
        }

        public void ScrollTo(float scrollPercentage)
        {
            var scrollPercent = AdjustScrollPercentage(scrollPercentage);

            if (_scrollArea.ScrollBehaviour is ModifyContentOffsetScrollBehavior scrollBehavior)
            {
                scrollBehavior.ShouldContinueScrolling = false;
            }

            _scrollArea.ScrollTo(new Vector2D(scrollPercent, 0));
        }

        /// <summary>
        /// Turns a fraction into a content offset. Zero or less gives 0, and exactly 1 gives
        /// content width minus visible width. Any other value gives width times fraction minus
        /// padding. With width 1200, visible width 400 and padding 100, a fraction of 1 gives 800
        /// and 0.5 gives 500.
        /// </summary>
        private float AdjustScrollPercentage(float scrollPercentage)
        {
            return scrollPercentage switch
            {
                <= 0 => 0,
                1 => _scrollArea.ContentSize.Width - _checkPointContainer.BoundingRect.Width,
                _ => (_scrollArea.ContentSize.Width * scrollPercentage) - (_addPaddingToRight ? _paddingValue : 0)
            };
        }

        /// <summary>
        /// Reverses the middle branch of AdjustScrollPercentage and converts the result back, so
        /// the animation start is in pixels. For example, width 1000, padding 50 and offset 200
        /// give 0.25, which converts back to 200.
        /// </summary>
        private float CalculateCurrentScrollPosition()
        {
            var scrollPercentage = (_scrollArea.ContentOffset.X + (_addPaddingToRight ? _paddingValue : 0)) / _scrollArea.ContentSize.Width;
            return AdjustScrollPercentage(scrollPercentage);
        }

        public void UpdateScrollAreaAfterInsert(bool withContentOffsetUpdate)
        {
            _checkPointContainer.AbstractLayoutGroup.GetElementInfo(out var groupInfo);
            var contentWidth = groupInfo.Width.MinimumSize;
            if (_addPaddingToRight)
            {
                contentWidth += _paddingValue;
            }
            var currentContentWidth = _scrollArea.ContentSize.Width;
            _scrollArea.ContentSize = new Size(contentWidth, 0);
            
            // Unlike the rebuild, this widens the touch strip to the whole content width.
            var scrollAreaTouchableRect = new Rectangle(0, -_scrollAreaTouchableHeight, contentWidth, 2 * _scrollAreaTouchableHeight);
            _scrollArea.TouchableArea = scrollAreaTouchableRect;

            // Shifts the offset by the growth in width. For example, width 1000 growing to 1300
            // with offset 200 gives offset 500, and the behaviour's position is set to -500.
            if (withContentOffsetUpdate)
            {
                // Detached during the shift so any Scroll it raises does not reach OnScroll
                // subscribers.
                _scrollArea.Scroll -= OnScrollInternal;
                if (_scrollArea.ScrollBehaviour is ModifyContentOffsetScrollBehavior scrollBehavior)
                {
                    scrollBehavior.CurrentPosition = new Vector2D(-(contentWidth - currentContentWidth + _scrollArea.ContentOffset.X), scrollBehavior.CurrentPosition.Y);
                    scrollBehavior.ShouldContinueScrolling = true;
                }

                _scrollArea.ContentOffset = new Vector2D(contentWidth - currentContentWidth + _scrollArea.ContentOffset.X, _scrollArea.ContentOffset.Y);
                _scrollArea.Scroll += OnScrollInternal;
            }

            _checkPointContainer.UpdateLayout();
        }

        public void ScrollAreaEnable()
        {
            _scrollArea.Disabled = false;
        }

        public void ScrollAreaDisable()
        {
            _scrollArea.Disabled = true;
        }

        #endregion

        #region private methods

        private void RemoveScrollArea()
        {
            if (_scrollArea == null) return;

            if (_checkPointContainer.Parent is ContainerNode container)
            {
                container.RemoveChild(_checkPointContainer);
            }

            // Returns the row to its original parent so the next rebuild can detach it from there.
            _scrollContentOwner.AddChild(_checkPointContainer);

            if (_scrollArea.Parent is ContainerNode scroolAreaOwner)
            {
                scroolAreaOwner.RemoveChild(_scrollArea);
            }

            _scrollArea.Dispose();
            _scrollArea = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (_scrollArea != null)
            {
                _scrollArea.Scroll -= OnScrollInternal;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Delegated parts

        #region node _progressContentStates

        /// <summary>
        /// These send event names that match the States constants. The _Async variants post the
        /// event and return an awaitable task.
        /// </summary>
        public void ProgressContentStates_Empty() => _progressContentStates.StateMachine.SendEvent("empty");
        public void ProgressContentStates_Intro() => _progressContentStates.StateMachine.SendEvent("intro");
        public void ProgressContentStates_Static() => _progressContentStates.StateMachine.SendEvent("static");
        public Task ProgressContentStates_Intro_Async(CancellationToken token = default) => _progressContentStates.PostStateMachineEventAsync("intro", token);
        public Task ProgressContentStates_Static_Async(CancellationToken token = default) => _progressContentStates.PostStateMachineEventAsync("static", token);

        #endregion

        #endregion


        #region protected methods

        protected override void InitializeComponents()
        {
            _progressContentStates = _sceneObject.FindById<ControlNode>("progressContentStates");
            _checkPointContainer = _progressContentStates.FindById<LinearLayoutGroupNode>("CheckPointContainer");

            base.InitializeComponents();
        }
        #endregion
    }
}
