/*
 * Base for a challenge showroom that groups rewards by year; it adds a swipeable year picker and
 * one group container per year. PostInitialize stores the year views and an optional swipe
 * tooltip, and it must come before InitializeNavigation. InitializeNavigation builds the
 * YearSwipeTable over those views, with up/down buttons and a selected-year watcher. Year
 * navigation reaches callers through NextClicked, PreviousClicked and YearChanged. Group
 * containers are swapped in steps: AddNewGroupContainer stages one above the current one,
 * RemoveCurrentGroupContainerAsync hides and detaches the current one, and
 * DisposeOldGroupContainer disposes it and promotes the staged one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.Utils;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.Models;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom.GroupByYear
{
    public abstract class GroupChallengeContainer : RewardChallengeContainer, IGroupChallengeContainer, IRewindOneNavigationControl
    {
        private IReadOnlyList<IDataView<object>> _years;

        /// <summary>
        /// CurrentGroupContainer is the group on show. NewGroupContainer holds the one staged by
        /// AddNewGroupContainer until DisposeOldGroupContainer promotes it.
        /// </summary>
        protected IGroupContainer CurrentGroupContainer { get; private set; }
        protected IGroupContainer NewGroupContainer { get; set; }

        private IYearSwipeTooltip _yearSwipeTooltip;
        private RewindOneNavigationBehavior _changeYearButtons;
        private GroupNavigationBehavior _selectedYearWatcher;
        private ScrollControlsBehaviorAggregator _navigationBehavior;
        private DataViewByIndexBinding _yearBinding;
        private YearSwipeTable _yearTable;

        public event Action NextClicked;
        public event Action PreviousClicked;
        public event Action<int> YearChanged;

        public int CurrentYearIndex => _yearTable.CurrentIndex;

        public bool IsGroupContainerPresent => CurrentGroupContainer != null;

        protected readonly Logger Log;

        protected GroupChallengeContainer(AbstractNode rootNode) : base(rootNode)
        {
            // The logger is named after the runtime type, so each subclass logs under its own
            // class name.
            Log = LogManager.Default.GetLogger(GetType().Name);
        }

        /// <summary>
        /// Adds the tooltip's root under the swipe tooltip holder and shows it at once. A null
        /// tooltip is allowed, and each later use of the tooltip checks for null.
        /// </summary>
        public void PostInitialize(IReadOnlyList<IDataView<object>> years, IYearSwipeTooltip yearSwipeTooltip)
        {
            _years = years;
            _yearSwipeTooltip = yearSwipeTooltip;
            if (_yearSwipeTooltip != null)
            {
                _swipeTooltipHolder.AddChild(_yearSwipeTooltip.Root);
                _yearSwipeTooltip.SwipeTooltip_Show();
            }
        }

        protected T GetCurrentGroupContainer<T>() where T : IGroupContainer => (T)CurrentGroupContainer;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambdas read the events at click time, so handlers subscribed after
            // initialization still get clicks.
            _yearDown.Clicked += () => NextClicked?.Invoke();
            _yearUp.Clicked += () => PreviousClicked?.Invoke();
            _yearPicker.Hidden = false;
        }

        public override void InitializeNavigation(INavigationAndLoadingControl rewardNavigationExecutor)
        {
            base.InitializeNavigation(rewardNavigationExecutor);

            // Reads _years.Count, so PostInitialize must have set the years first. The button
            // behavior and the table are sized by the same count.
            _changeYearButtons = new RewindOneNavigationBehavior(this, _years.Count);
            _selectedYearWatcher = new GroupNavigationBehavior();
            _selectedYearWatcher.YearChanged += yearIndex => YearChanged?.Invoke(yearIndex);
            _navigationBehavior = new ScrollControlsBehaviorAggregator(_changeYearButtons, _selectedYearWatcher);

            _yearBinding = new DataViewByIndexBinding();
            _yearBinding.Bind<object, IDataView<object>>();
            // The factory returns the existing view at index.Row rather than creating one, so rows
            // must stay within 0 to _years.Count - 1, the row count passed to the table.
            _yearBinding.RegisterViewFactory<IDataView<object>>(index => _years[index.Row]);

            _yearTable = new YearSwipeTable(Game, _yearBinding, _navigationBehavior, new Size(_yearHolder.BoundingRect.Width, _yearHolder.BoundingRect.Height), _years.Count, true);
            _yearTable.Initialize();

            _yearHolder.AddChild(_yearTable.SceneView);
        }

        /// <summary>
        /// Pauses both behaviors and disables both year arrows. YearSwipeUp and YearSwipeDown
        /// return early while the button behavior is paused.
        /// </summary>
        public override void DisableNavigation()
        {
            base.DisableNavigation();
            _changeYearButtons.IsPaused = true;
            _selectedYearWatcher.IsPaused = true;
            SetNextState(false);
            SetPreviousState(false);
        }

        /// <summary>
        /// Unpauses the button behavior, refreshes the table's scroll controls, then unpauses the
        /// watcher. The arrows are not set directly here.
        /// </summary>
        public virtual void EnableNavigation()
        {
            _changeYearButtons.IsPaused = false;
            _yearTable.UpdateScrollControls();
            _selectedYearWatcher.IsPaused = false;
        }

        public void SetNextState(bool isEnabled)
        {
            if (isEnabled)
                YearDown_Up();
            else
                YearDown_Dis();
        }

        public void SetPreviousState(bool isEnabled)
        {
            if (isEnabled)
                YearUp_Up();
            else
                YearUp_Dis();
        }

        /// <summary>
        /// Does nothing when no group is shown. Setting draw order to 0 puts the old container
        /// below a new one added with draw order 1 while the old one hides. It stays in
        /// CurrentGroupContainer until DisposeOldGroupContainer runs.
        /// </summary>
        public virtual async Task RemoveCurrentGroupContainerAsync()
        {
            if (CurrentGroupContainer == null)
                return;

            CurrentGroupContainer.Root.DrawOrder = 0;
            await CurrentGroupContainer.HideContentAsync();
            _groupHolder.RemoveChild(CurrentGroupContainer.Root);
        }

        /// <summary>
        /// The badge direction compares against CurrentGroupContainer, so this must run before
        /// DisposeOldGroupContainer promotes the new one. For example, with current index 2, a new
        /// index of 1 plays BadgeState_Down and 3 plays BadgeState_Up. Equal indexes only log a
        /// warning and set no badge state.
        /// </summary>
        public virtual void AddNewGroupContainer(IGroupContainer newGroupContainer)
        {
            _groupHolder.AddChild(newGroupContainer.Root);
            newGroupContainer.Root.DrawOrder = 1;
            if (CurrentGroupContainer == null)
                newGroupContainer.BadgeState_Static();
            else if (newGroupContainer.YearIndex < CurrentGroupContainer.YearIndex)
                newGroupContainer.BadgeState_Down();
            else if (newGroupContainer.YearIndex > CurrentGroupContainer.YearIndex)
                newGroupContainer.BadgeState_Up();
            else
                Log.Warn($"Previous index of Year is equal to newly selected and has value {newGroupContainer.YearIndex}");
            NewGroupContainer = newGroupContainer;
        }

        /// <summary>
        /// NewGroupContainer is cleared after promotion, so Dispose does not dispose the promoted
        /// container a second time.
        /// </summary>
        public void DisposeOldGroupContainer()
        {
            CurrentGroupContainer?.Dispose();
            CurrentGroupContainer = NewGroupContainer;
            NewGroupContainer = null;
        }

        /// <summary>
        /// Ignored while navigation is disabled; otherwise the first swipe also hides the swipe
        /// tooltip.
        /// </summary>
        public void YearSwipeUp()
        {
            if (_changeYearButtons.IsPaused)
                return;

            HideSwipeTooltip();
            _yearTable.ClickUp();
        }

        public void YearSwipeDown()
        {
            if (_changeYearButtons.IsPaused)
                return;

            HideSwipeTooltip();
            _yearTable.ClickDown();
        }

        private void HideSwipeTooltip()
        {
            if (_yearSwipeTooltip != null && _yearSwipeTooltip.IsTooltipShown)
                _yearSwipeTooltip.SwipeTooltip_Hide();
        }

        /// <summary>
        /// Disposes the tooltip, table, binding and behaviors, then every year view and both group
        /// containers, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _yearSwipeTooltip?.Dispose();
                _yearTable?.Dispose();
                _yearBinding?.Dispose();
                _navigationBehavior?.Dispose();
                _selectedYearWatcher?.Dispose();
                _changeYearButtons?.Dispose();
                _years.ForEach(container => container.Dispose());
                CurrentGroupContainer?.Dispose();
                NewGroupContainer?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// These explicit interface members forward to the base Parent and Root.
        /// </summary>
        AbstractNode IRewardChallengeContainer.Parent => base.Parent;

        AbstractNode IContainerRoot.Root => base.Root;
    }
}
