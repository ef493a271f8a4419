/*
 * Turns a server progressive state into Slot190 panel data. SetProgressContext must run first for
 * each level. It builds one point per checkpoint id up to the finish checkpoint and marks the real
 * checkpoints as win points. Convert then finds the furthest win point the current progress has
 * reached and attaches its prize.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot190.ProgressPanel
{
    public class Slot190ProgressiveStateConverter
    {
        private readonly string _winType;
        private readonly string _finishType;
        private readonly IDictionary<int, int> _progressIdToLevel;
        private readonly List<Slot190ProgressPoint> _checkpointsContext = new List<Slot190ProgressPoint>();
        /// <summary>
        /// Convert returns this when no win point has been reached yet.
        /// </summary>
        private readonly Slot190ProgressPoint _startPoint = new Slot190ProgressPoint(-1, -1, false, 0);

        public Slot190ProgressiveStateConverter(IDictionary<int, int> progressIdToLevel, string winType,
            string finishType)
        {
            _progressIdToLevel = progressIdToLevel;
            _winType = winType;
            _finishType = finishType;
        }

        public void SetProgressContext(ProgressiveState state)
        {
            // This adds a finish checkpoint to the state's own list when none exists, so the First
            // call below can find one.
            FixProgressiveState(state);
            _checkpointsContext.Clear();
            ProgressiveCheckpoint finishCheckpoint = state.checkpoints.First(i => i.winType == _finishType);
            // Ids must ascend from 0 in list order. The gaps are filled so that each point's index
            // equals its list position, which Convert uses for indexing.
            List<ProgressiveCheckpoint> checkpoints = state.checkpoints.Where(i => i.id <= finishCheckpoint.id).ToList();
            int lastId = -1;
            int lastCoordinate = 0;
            foreach (ProgressiveCheckpoint checkpoint in checkpoints)
            {
                int lastOffset = lastCoordinate + 1;
                // Example: checkpoint id 2 at coordinate 5 and id 4 at coordinate 9 give points
                // 0@1, 1@2, 2@5 win, 3@6 and 4@9 win.
                for (int j = lastId + 1; j < checkpoint.id; j++)
                {
                    _checkpointsContext.Add(new Slot190ProgressPoint(j, lastOffset++, false, 0));
                }

                lastId = checkpoint.id;
                lastCoordinate = checkpoint.coordinate;
                _checkpointsContext.Add(new Slot190ProgressPoint(checkpoint.id, checkpoint.coordinate, true,
                    checkpoint.averageBet));
            }
        }

        private void FixProgressiveState(ProgressiveState state)
        {
            ProgressiveCheckpoint finish = state.checkpoints.FirstOrDefault(i => i.winType == _finishType);
            if (finish == null)
            {
                // The added finish takes the FLUSH_PROGRESS checkpoint's coordinate and the id
                // just before it. First throws if that checkpoint is missing too.
                ProgressiveCheckpoint stepCheckpoint = state.checkpoints.First(i => i.winType == "FLUSH_PROGRESS");
                finish = new ProgressiveCheckpoint();
                finish.id = stepCheckpoint.id - 1;
                finish.winType = _finishType;
                finish.coordinate = stepCheckpoint.coordinate;
                state.checkpoints.Add(finish);
            }
        }

        public Slot190ProgressViewData Convert(ProgressiveState state,
            IList<IconIndex> animIndexes = null)
        {
            // This picks the win point with the highest coordinate that is not above
            // currentProgress.
            int currentPointIndex = _checkpointsContext
                .Where(p => p.IsWin && p.Coordinate <= state.currentProgress)
                .OrderByDescending(p => p.Coordinate)
                .FirstOrDefault()?.Index ?? -1;
            Slot190ProgressPoint currentPoint = currentPointIndex < 0 ? _startPoint : _checkpointsContext[currentPointIndex];
            if (state.checkpoints != null && currentPoint.IsWin)
            {
                ProgressiveCheckpoint checkpoint = state.checkpoints
                    .Where(FilterByType).ToList()
                    .FirstOrDefault(i => i.coordinate == currentPoint.Coordinate);
                if (checkpoint != null)
                {
                    // The amount is written onto the context point itself, so it stays there for
                    // later Convert calls.
                    currentPoint.WinAmount = checkpoint.averageBet *
                                             checkpoint.ValueAsDouble();
                }
            }

            // The level comes from the id map, which throws if the state id is missing. Progress
            // of 0 or less marks a clean start.
            return new Slot190ProgressViewData(_progressIdToLevel[state.id],
                _checkpointsContext.Count, currentPoint, state.currentProgress <= 0, animIndexes);
        }

        private bool FilterByType(ProgressiveCheckpoint checkpoint)
        {
            return checkpoint.winType == _winType;
        }
    }
}
