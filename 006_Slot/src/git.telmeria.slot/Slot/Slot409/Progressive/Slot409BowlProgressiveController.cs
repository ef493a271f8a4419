/*
 * Bridges the milestone data and the bowl scene node. The three UpdateIfNeeded variants
 * (awaitable, fire-and-forget and interval action) move the bowl only when ShouldUpdateProgress
 * reports an advance; SetProgress always applies the current milestone. All of them read
 * CurrentMilestoneId from GetCurrentModel, so they use the latest spin result, or the start-game
 * result before any spin.
 */
namespace TelmeRia.Slot.Slot.Slot409.Progressive
{
    using Monosyne.Actions.Interval;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot409BowlProgressiveController
    {
        private readonly Slot409BowlProgressiveDataProvider _progressiveDataProvider;
        private readonly Slot409BowlController _bowlController;

        public Slot409BowlProgressiveController(Slot409BowlProgressiveDataProvider progressiveDataProvider,
            Slot409BowlController bowlController)
        {
            this._progressiveDataProvider = progressiveDataProvider;
            this._bowlController = bowlController;
        }

        public Task UpdateIfNeededAsync(CancellationToken cancellationToken)
        {
            if (!this._progressiveDataProvider.ShouldUpdateProgress)
            {
                return Task.CompletedTask;
            }

            // Example: previous milestone 2 and current 3 posts "milestone_3"; if both are 3, the
            // task completes at once and no event is sent.
            return this._bowlController.SetProgressAsync(this._progressiveDataProvider.GetCurrentModel().Bowl.CurrentMilestoneId, cancellationToken);
        }

        public void UpdateIfNeeded()
        {
            if (!this._progressiveDataProvider.ShouldUpdateProgress)
            {
                return;
            }

            this._bowlController.SetProgress(this._progressiveDataProvider.GetCurrentModel().Bowl.CurrentMilestoneId);
        }

        public AbstractIntervalAction GetUpdateOrEmptyAction()
        {
            if (!this._progressiveDataProvider.ShouldUpdateProgress)
            {
                // An empty action is returned instead of null, so callers can put the result in a
                // sequence without checking it.
                return new EmptyIntervalAction(1);
            }

            return this._bowlController.GetSetProgressAction(this._progressiveDataProvider.GetCurrentModel().Bowl.CurrentMilestoneId);
        }

        /// <summary>
        /// Used at initialisation to restore the bowl, where there may be no advance to check.
        /// </summary>
        public void SetProgress()
        {
            this._bowlController.SetProgress(this._progressiveDataProvider.GetCurrentModel().Bowl.CurrentMilestoneId);
        }
    }
}
