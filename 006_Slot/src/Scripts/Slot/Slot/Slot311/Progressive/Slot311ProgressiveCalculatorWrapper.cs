using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot311.Progressive
{
    /// <summary>
    /// Reads the puzzle progressive of slot 311 by its checkpoints: a point is the puzzle being filled (the index of
    /// the first checkpoint not yet reached; -1 once every checkpoint is passed, when the bonus starts), its size the
    /// distance from the previous checkpoint, and the progressive the progress made inside it.
    /// </summary>
    public class Slot311ProgressiveCalculatorWrapper
    {
        private readonly Slot311ProgressiveProvider _progressiveProvider;

        public Slot311ProgressiveCalculatorWrapper(Slot311ProgressiveProvider progressiveProvider)
        {
            _progressiveProvider = progressiveProvider;
        }

        public int GetCurrentPoint(int progress)
        {
            var coordinates = GetCoordinates();
            for (var i = 0; i < coordinates.Count; i++)
            {
                if (progress < coordinates[i])
                {
                    return i;
                }
            }

            return -1;
        }

        public int GetSizeByPoint(int point)
        {
            var coordinates = GetCoordinates();
            if (coordinates.Count == 0)
            {
                return 0;
            }

            if (point < 0 || point >= coordinates.Count)
            {
                point = coordinates.Count - 1;
            }

            return point == 0 ? coordinates[0] : coordinates[point] - coordinates[point - 1];
        }

        public int GetCurrentProgressiveSize(int progress)
        {
            return GetSizeByPoint(GetCurrentPoint(progress));
        }

        public int GetCurrentProgressive(int progress)
        {
            var point = GetCurrentPoint(progress);
            if (point < 0)
            {
                return GetSizeByPoint(point);
            }

            return point == 0 ? progress : progress - GetCoordinates()[point - 1];
        }

        private IReadOnlyList<int> GetCoordinates()
        {
            var checkpoints = _progressiveProvider.Current.checkpoints;
            if (checkpoints == null || checkpoints.Count == 0)
            {
                checkpoints = _progressiveProvider.Previous.checkpoints;
            }

            return (checkpoints ?? new List<ProgressiveCheckpoint>())
                .Select(checkpoint => checkpoint.coordinate)
                .OrderBy(coordinate => coordinate)
                .ToList();
        }
    }
}
