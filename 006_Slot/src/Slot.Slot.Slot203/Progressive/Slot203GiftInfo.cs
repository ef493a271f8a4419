/*
 * Keeps the state of one free-spins gift, which is bound to the "giftN" node under the "fs_gifts"
 * holder. It shows a "current of max" counter and drives the node's state machine for the fly-in
 * and win animations. Server progress arrives through the constructor and UpdateProgress.
 * OnFlyEnded advances the counter locally when a flying object lands. GetWinAnimation marks the
 * win as played so the owner does not queue it twice, and Reset clears that mark again.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot203.Progressive
{
    internal class Slot203GiftInfo
    {
        public const string GiftsHolderName = "fs_gifts";

        public int GiftId { get; }

        public int StateId { get; }

        public int ReelId { get; }

        /// <summary>
        /// Also true when both values are zero (0 &gt;= 0), so a progressive with size 0 counts as
        /// completed straight away.
        /// </summary>
        public bool IsCompleted => _currentProgress >= _maxProgress;

        /// <summary>
        /// The attribute only silences an analyzer hint; the owning component reads this flag.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        public bool IsWinAnimationPlayed { get; private set; }

        private readonly BitmapTextNode _progressText;
        private readonly ControlNode _scene;

        private int _currentProgress;
        private int _maxProgress;

        public Slot203GiftInfo(int giftId, int reelId, ProgressiveState state, ContainerNode scene)
        {
            GiftId = giftId;
            StateId = state.id;
            ReelId = reelId;
            _currentProgress = state.currentProgress;
            _maxProgress = state.progressiveSize;

            var giftsHolderNode = scene.FindById<AbstractNode>(GiftsHolderName);

            // The node is found by gift id, so gift 1 binds to "gift1" under the holder.
            _scene = giftsHolderNode.FindById<ControlNode>("gift" + giftId);
            _progressText = _scene.FindById<BitmapTextNode>("gifts_counter");

            // Writes the starting counter text from the server state.
            UpdateProgress(_currentProgress, _maxProgress);

            // A gift that is already complete when it is built counts as played, so its win
            // animation does not run again after a reload.
            if (IsCompleted)
            {
                IsWinAnimationPlayed = true;
            }
        }

        public void UpdateProgress(int progress, int maxProgress)
        {
            _currentProgress = progress;
            _maxProgress = maxProgress;

            UpdateProgressText();
        }

        private void UpdateProgressText()
        {
            // For example, progress 3 with size 5 shows "3 of 5".
            _progressText.TextRenderer.Text = _currentProgress + " of " + _maxProgress;
        }

        public void Reset()
        {
            IsWinAnimationPlayed = false;
            // Returns the gift node to its "static" state at the start of a new free-spins round.
            _scene.PostStateMachineEvent("static");
        }

        public Task OnFlyEnded()
        {
            // Increments are capped at the maximum, so a flight that lands after completion leaves
            // the count unchanged.
            if (_currentProgress < _maxProgress)
            {
                _currentProgress++;
            }

            UpdateProgressText();
            
            // The node is set to "static" first and then sent "anim". The caller awaits the task
            // of the "anim" post.
            _scene.PostStateMachineEvent("static");
            
            return _scene.PostStateMachineEventAsync("anim");
        }

        public AbstractIntervalAction GetWinAnimation()
        {
            // The flag is set as soon as the action is built, before it has played.
            IsWinAnimationPlayed = true;
            return _scene.GetAnimation("wild");
        }
    }
}
