/*
 * Fluent builder for the anticipation steps of one reel. Initialize has to come first, because it
 * creates the ReelAnticipatorController that every Add method reads. Each Add method adds nothing
 * when that controller reports no anticipation. AddStart adds an async creation step followed by a
 * start step, and AddEnd adds an end step. GetBuiltController hands the controller to the caller,
 * so the anticipation can also be ended from outside this builder's actions.
 */
using System.Threading;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions
{
    public class ReelAnticipationBuilder : ActionBuilder<ReelAnticipationBuilder>
    {
        private readonly int _reelIndex;
        /// <summary>
        /// Stays null until Initialize runs, so calling any Add method or GetBuiltController before
        /// that leaves nothing valid to read.
        /// </summary>
        private ReelAnticipatorController _anticipatorController;

        public ReelAnticipationBuilder(int reelIndex, BuildType type = BuildType.Series) : base(type)
        {
            _reelIndex = reelIndex;
        }

        public ReelAnticipationBuilder Initialize(IAnticipationProvider provider, CancellationToken token)
        {
            _anticipatorController = new ReelAnticipatorController(_reelIndex, provider, token);
            return this;
        }

        public ReelAnticipationBuilder AddStart()
        {
            if (_anticipatorController.HasAnticipation)
            {
                // The token handed to the lambda is ignored; the controller's own token is given
                // to the action instead. Creation is awaited before the start action that follows
                // it runs.
                Actions.Add(new LazyTaskAction(token => _anticipatorController.TryCreateAnticipatorAsync(), _anticipatorController.Token));
                Actions.Add(new FuncIntervalAction(Start, false));
            }

            return this;
        }

        public ReelAnticipationBuilder AddEnd()
        {
            if (_anticipatorController.HasAnticipation)
            {
                Actions.Add(new FuncIntervalAction(End, true));
            }

            return this;
        }

        public ReelAnticipationBuilder AddDelay(int delay)
        {
            if (_anticipatorController.HasAnticipation)
            {
                Actions.Add(new DelayAction(delay));
            }

            return this;
        }

        /// <summary>
        /// Inner builders get only the reel index and no controller, so any inner build must call
        /// Initialize itself.
        /// </summary>
        protected override ReelAnticipationBuilder GetInnerBuilder(BuildType type)
        {
            return new ReelAnticipationBuilder(_reelIndex, type);
        }

        private void Start()
        {
            _anticipatorController.TryStartAnticipation();
        }

        private void End()
        {
            _anticipatorController.TryEndAnticipation();
        }

        public ReelAnticipatorController GetBuiltController()
        {
            return _anticipatorController;
        }
    }
}
