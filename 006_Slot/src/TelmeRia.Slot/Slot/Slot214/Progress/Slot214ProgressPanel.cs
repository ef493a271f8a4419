/*
 * Drives progress bars that fill as progressive icons land, with a ball flying from each counted
 * icon to its bar. At initialization the component builds one panel and view per progressive id.
 * On each spin it keeps the progressive icons on its own reels and turns every dynamic icon
 * position into a reel and line entry, flagged when it matches a progressive icon. It then runs
 * the panels one after another. Each panel converts the scaled server value into a bar value,
 * treats a wraparound as a completed bonus and has the view play fly and fill animations. A bonus
 * start clears every panel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot214.Progress
{
    /// <summary>
    /// A non-generic form bound to the Slot214 view, which is the type the component creates.
    /// </summary>
    internal class Slot214ProgressPanel : Slot214ProgressPanel<Slot214ProgressPanelView>
    {
        public Slot214ProgressPanel(Slot214ProgressPanelView view, List<int> progressIcons) : base(view, progressIcons)
        {
        }
    }

    internal class Slot214ProgressPanel<TProgressPanelView> : ProgressPanel<TProgressPanelView>
        where TProgressPanelView : Slot214ProgressPanelView
    {
        /// <summary>
        /// This is the bar value after the last Run, used to skip the animation when nothing
        /// changed.
        /// </summary>
        public int Previous { get; protected set; }

        public Slot214ProgressPanel(TProgressPanelView view, List<int> progressIcons) : base(view, progressIcons)
        {
        }

        public override void Initialize(ProgressiveState progressiveState,
            MachineEnvironment machineEnvironment)
        {
            base.Initialize(progressiveState, machineEnvironment);
            // Starting with Previous equal to Current means the first Run animates only if the
            // value moved after the start response.
            Previous = Current;
        }

        /// <summary>
        /// next is the progress taken modulo the size. If the bar is not full and next is below
        /// Current, the count has wrapped, so the bar goes to full and a bonus is reported;
        /// otherwise Current takes the raw progress. If the bar was already full, the icons are
        /// replaced by GetIconsToAnimate(icons, next) and a bonus is reported.
        /// </summary>
        public async Task<ProgressResult> Run(List<IconIndex> icons, ProgressiveState state)
        {
            var result = new ProgressResult();
            var next = state.currentProgress % state.progressiveSize;
            
            if (Current != state.progressiveSize)
            {
                // For example, with Current 90, progress 100 and size 100, next is 0. Because 90 >
                // 0, the bar is filled to 100 and IsBonus is set. Progress 95 would instead give
                // Current 95.
                if (Current > next)
                {
                    result.IsBonus = true;
                    Current = state.progressiveSize;
                }
                else
                {
                    Current = state.currentProgress;
                }
            }
            else
            {
                icons = GetIconsToAnimate(icons, next);
                result.IsBonus = true;
            }
            
            // Если получили повторно значение прогресс бара на последнем спине бонуса, пропускаем анимацию.
            if (Previous != Current)
            {
                // The coins argument is always 0 here. The view fills from its own last value up
                // to Current.
                await _view.IncrementProgress(Current, state.progressiveSize, 0, icons);
            }

            // After a full bar, once the raw progress is back under the size, the view is cleared
            // and Current becomes the remainder. For example, a full bar with progress 5 leaves
            // Current at 5.
            if (Current == state.progressiveSize && state.currentProgress < Current)
            {
                _view.ClearProgress();
                Current = next;
            }

            // Previous is stored after any clear, so the next Run compares against the remainder.
            Previous = Current;
            
            return result;
        }

        public void ResetProgress()
        {
            // Resets the model and the view to zero; the component calls this on every panel when
            // a bonus starts.
            Current = Previous = 0;
            _view.ClearProgress();
        }
    }

    internal abstract class Slot214ProgressPanelComponentBase :
        ListenerSlotComponent,
        IRunnerComponent,
        IListener<SlotEvents.BonusStarted>
    {
        /// <summary>
        /// Server values are multiplied by 5 and measured against 100, so 13 shows as 65 and 20
        /// fills the bar.
        /// </summary>
        private const int MajorProgressiveSize = 100;
        private const int ProgressiveCoefficient = 5;

        private readonly int _slotId;
        private readonly IIconFilter _filter;
        private readonly IList<int> _progressiveIds;
        private readonly Slot214Config _slotConfig;
        /// <summary>
        /// Panels are kept in the same order as _progressiveIds so Run can pair them by index.
        /// </summary>
        private readonly List<Slot214ProgressPanel> _panels = new List<Slot214ProgressPanel>();

        public Slot214ProgressPanelComponentBase(
            int slotId,
            IList<int> progressiveIds,
            IIconFilter filter,
            Slot214Config slotConfig)
        {
            _slotId = slotId;
            _filter = filter;
            _progressiveIds = progressiveIds;
            _slotConfig = slotConfig;
        }

        public override void Initialize()
        {
            base.Initialize();

            // id counts from 0 and picks the view's fly holder and progress bar nodes.
            var id = 0;
            foreach (var progressiveId in _progressiveIds)
            {
                var progressView = new Slot214ProgressPanelView(
                    MachineEnvironment.EventAggregator,
                    _slotConfig,
                    _slotId,
                    id++);
                var panel = new Slot214ProgressPanel(
                    progressView,
                    Slot214Constants.ProgressiveIconIds);
                panel.Initialize(GetState(StartGameResponse, progressiveId), MachineEnvironment);
                _panels.Add(panel);
            }
        }

        /// <summary>
        /// The awaiter reference is taken before the first await and released only after every
        /// panel finishes, so the caller waits for the animations even though the method is async
        /// void.
        /// </summary>
        public async void Run(Core.Awaiter<bool> awaiter)
        {
            awaiter.AddRef();
            var icons = CurrentResponse
                .FindIcons(Slot214Constants.ProgressiveIconIds.ToArray())
                .Where(x => _filter.Check(x)).ToList();

            // Each dynamic icon position becomes a reel and line entry. Entries matching a
            // collected progressive icon are flagged, and the filter drops entries outside this
            // component's reels.
            var cross = CurrentResponse
                .GetDynamicIcons()
                .Select(x => GetCrossIcon(icons, x.position, 10))
                .Where(x => _filter.Check(x))
                .ToList();

            var i = 0;
            foreach (var progressiveId in _progressiveIds)
            {
                // Panels run in sequence, each awaiting its own animations, and all receive the
                // same icon list.
                await _panels[i++].Run(cross, GetState(CurrentResponse, progressiveId));
            }

            awaiter.Release();
        }

        /// <summary>
        /// Проверяем коллайденные иконки и дает сигнал на анимацию летающего шарика;
        /// </summary>
        private IconIndex GetCrossIcon(IList<IconIndex> collides, int position, int reelCount)
        {
            var reel = position % reelCount;
            var line = position / reelCount;
            var entry = collides.FirstOrDefault(x => x.Line == line && x.Reel == reel);
            if (entry != null)
            {
                // Removing the match stops a repeated position from pairing with the same icon
                // again. This changes the list built in Run.
                collides.Remove(entry);
                return new IconIndex(reel, line, 0, true);
            }

            return new IconIndex(reel, line, 0, false);
        }

        private ProgressiveState GetState(SpinResponse response, int id)
        {
            // GetProgressValue receives the progressive id itself, not the panel index.
            return new ProgressiveState
            {
                progressiveSize = MajorProgressiveSize,
                currentProgress = response.GetProgressValue(id) * ProgressiveCoefficient
            };
        }

        public void Handle(SlotEvents.BonusStarted message)
        {
            foreach (var panel in _panels)
            {
                panel.ResetProgress();
            }
        }
    }

    internal class Slot214ProgressPanelView : ProgressPanelViewWithBonus
    {
        private const string StartHolderPattern = "start_holder_{0}";
        private const string CrossHolderPattern = "cross_holder_{0}";
        private const string FlyParticleId = "progressive_particles";
        /// <summary>
        /// The cleared bar and its text are reset to this maximum.
        /// </summary>
        private const int ProgressMaxValue = 100;
        
        private readonly int _slotId;
        private readonly int _progressId;
        private readonly Slot214Config _slotConfig;
        
        /// <summary>
        /// Holds the last value the view animated to; each fill starts from it.
        /// </summary>
        private int _currentProgress;
        /// <summary>
        /// Remembers the bar that already has the text handler, so ValueChange gets one handler per
        /// bar instance instead of one per increment.
        /// </summary>
        private ProgressBarNode _valueChangeSubscribed;
        private ControlNode _particle;
        private AbstractNode _flyHolder;
        private List<AbstractNode> _startHolders;
        private readonly List<AbstractNode> _crossHolders = new List<AbstractNode>();
        
        protected override bool IsNeedIndicatorAnimation => false;

        public Slot214ProgressPanelView(
            IEventAggregator eventAggregator,
            Slot214Config slotConfig,
            int slotId,
            int progressId) : base(eventAggregator)
        {
            _slotId = slotId;
            _progressId = progressId;
            _slotConfig = slotConfig;
        }

        public override void Initialize(ProgressPanelViewParameters parameters)
        {
            MachineEnvironment = parameters.MachineEnvironment;
            var holder = MachineEnvironment.SlotScene.FindById<ContainerNode>($"slot_progress_{_slotId}");
            _startHolders = holder.FindAllByPattern<AbstractNode>(StartHolderPattern);
            
            // The 15 cross holders cover the index line * 5 + reel used in GetFlyBallAction, which
            // is three lines of five reels.
            for (var i = 0; i < 15; i++)
            {
                _crossHolders.Add(holder.FindById($"cross_holder_{i}"));
            }
            
            _flyHolder = holder.FindById<AbstractNode>($"fly_holder_{_progressId}");
            _particle = holder.FindById<ControlNode>(FlyParticleId);
            Panel = holder.FindById<ContainerNode>($"progress_bar_{_progressId}");
            Progress = Panel.FindById<ProgressBarNode>(ProgressName);
            ValueTxt = Panel.FindById<AbstractTextRendererNode>(ValueTextName);
            Indicator = Panel.FindById<ControlNode>(IndicatorName);
            ActionLauncher = new ActionLauncher(parameters.FramePulse);
            holder.ActiveChanged += GameSceneActiveChanged;
        }

        public override void InitProgress(int value, int size, double coins)
        {
            base.InitProgress(value, size, coins);
            _currentProgress = value;
            // A bar restored as already full shows the big_win indicator immediately.
            if (value == size)
            {
                ActivateIndicator();
            }
        }
        
        protected override void SetValueText(int value, int size)
        {
            // size is ignored and value is printed as a percent, so 65 gives "65%".
            ValueTxt.TextRenderer.Text = $"{value}%";
        }

        /// <summary>
        /// Анимация для движения Фляйного баббла
        /// </summary>
        public override Task IncrementProgress(int value, int size, double coins, List<IconIndex> icons)
        {
            // Builds one fly action per icon, followed by a final step that runs the indicator and
            // the bar fill in parallel. The list goes to the action launcher, and its task is
            // returned.
            var actions = new List<AbstractIntervalAction>();

            foreach (var icon in icons)
            {
                actions.Add(GetFlyBallAction(icon, _particle));
            }
            
            // Reaching size switches the indicator to big_win. Otherwise the step plays "win" and
            // waits for it.
            AbstractIntervalAction indicatorAnim = value == size
                ? new FuncIntervalAction(ActivateIndicator, true)
                : Indicator.PostStateMachineEventAndWait("win");
            
            // The start value is captured now because _currentProgress is overwritten below before
            // the fill action runs.
            var startProgress = _currentProgress;
            var progressAnim = new FuncIntervalAction(() =>
            {
                var progressBar = Progress;
                if (progressBar != null)
                {
                    var animation = progressBar.GetAnimateProgressBarValueAction(startProgress, value, _slotConfig.ProgressAnimationDuration);
                    // The bar is compared by reference, so a replaced bar node gets its own
                    // handler while repeated increments do not stack handlers.
                    if (_valueChangeSubscribed != progressBar)
                    {
                        _valueChangeSubscribed = progressBar;
                        progressBar.ValueChange += x => SetValueText((int)x, size);
                    }
                    progressBar.StartAction(animation);
                }
            }, true)
            {
                // Giving this step the fill's duration keeps the parallel step running as long as
                // the bar animation.
                DurationInMilliseconds = _slotConfig.ProgressAnimationDuration
            };
            
            actions.Add(new ParallelInterval(indicatorAnim, progressAnim));
            _currentProgress = value;
            return ActionLauncher.StartActionsAsync(actions);
        }

        public void ClearProgress()
        {
            // Resets the indicator, bar, text and stored start value so the next fill begins from
            // empty.
            Indicator.PostStateMachineEvent("default");
            Progress.Numeric.SetValues(0, 0, ProgressMaxValue);
            SetValueText(0, ProgressMaxValue);
            _currentProgress = 0;
        }

        protected override AbstractIntervalAction GetFlyBallAction(IconIndex icon, ControlNode progressBall)
        {
            // Reels are numbered across both machines, 0–4 for slot 0 and 5–9 for slot 1.
            // Subtracting 5 * _slotId gives the local reel, so reel 7 on slot 1 becomes local reel
            // 2. The environment is cast to the multi-engine type.
            var reelEngine = (MachineEnvironment as MultiEngineMachineEnvironment).MultiReelEngines.ReelEngines[_slotId];
            var reel = icon.Reel - 5 * _slotId;
            var entity = reelEngine.GetStopedEntity(reel, icon.Line);
            // With no stopped entity at that cell, no ball flies; a zero-length action is returned
            // instead.
            if (entity == null)
            {
                return new EmptyIntervalAction(0f);
            }
            _animEntities.Add(entity);
            var icoPosition = icon.Line * 5 + reel;
            // The shared particle is shown, flown to this bar's fly holder and then returned to
            // default.
            return new SequenceInterval(
                new FuncIntervalAction(() => progressBall.PostStateMachineEvent("show"), true),
                new Slot214FlyAction(
                    progressBall,
                    icon.IsAnimated ? _startHolders[icoPosition] : _crossHolders[icoPosition],
                    _flyHolder, 
                    _slotConfig.FlyAnimationDuration),
                new FuncIntervalAction(() => progressBall.PostStateMachineEvent("default"), true)
            );
        }
        
        private void ActivateIndicator()
        {
            Indicator.PostStateMachineEvent("big_win");
        }
    }
}
