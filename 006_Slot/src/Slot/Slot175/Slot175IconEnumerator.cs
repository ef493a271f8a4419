/*
 * Supplies the icon for each reel position during spins and supports nudging one position per
 * reel. SetNudgingDirection stores a direction and an icon for a reel. The next SetMappedWinIndex
 * for that reel turns these into an enumeration id whose icon GetNext overrides.
 * SetNudgingActive(false) clears both maps for every reel.
 */
namespace TelmeRia.Slot.Slot.Slot175
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Slot.Slot.Slot124;
    using Monosyne;
    using ReelsEngine;

    internal class Slot175IconEnumerator : DefaultIconEnumerator, IIconMovingEnumerator
    {
        private readonly Dictionary<int, Tuple<uint, int>> _nudgedEnumerationIds = new Dictionary<int, Tuple<uint, int>>();
        private readonly Dictionary<int, Tuple<int, int>> _nudgingDirections = new Dictionary<int, Tuple<int, int>>();

        public Slot175IconEnumerator(int reelCount, int lineCount)
            : base(reelCount, lineCount)
        {
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            if (this.spinedReels.Count > 0)
            {
                var winIndex = -1;
                if (this.mappedWinIndex[reelIndex] != null)
                {
                    winIndex = Array.FindIndex(this.mappedWinIndex[reelIndex], arg => arg == enumerationIndex);
                }

                // The nudged id is checked before the win tape, so it takes precedence even where
                // winIndex was found.
                if (this._nudgedEnumerationIds.ContainsKey(reelIndex) &&
                    this._nudgedEnumerationIds[reelIndex].Item1 == enumerationIndex)
                {
                    return this._nudgedEnumerationIds[reelIndex].Item2;
                }

                if (winIndex != -1)
                {
                    return this.winTapes[reelIndex][winIndex];
                }

                // Cycles through spinedReels by enumeration index; for example, index 7 with 3
                // entries reads entry 1. A reel beyond that entry's length, or an empty
                // spinedReels, yields 0.
                var spinIndex = (int)(enumerationIndex % this.spinedReels.Count);
                if (reelIndex < this.spinedReels[spinIndex].Count)
                {
                    return this.spinedReels[spinIndex][reelIndex];
                }
            }

            return 0;
        }

        public void SetNudgingActive(int reelIndex, bool isActive)
        {
            if (!isActive)
            {
                this._nudgedEnumerationIds.Clear();
                this._nudgingDirections.Clear();
            }
        }

        public void SetNudgingDirection(int reel, int direction, int extraIcon)
        {
            // Dictionary.Add throws if the reel already has a pending direction.
            this._nudgingDirections.Add(reel, new Tuple<int, int>(direction, extraIcon));
        }

        public override void SetMappedWinIndex(int reel, int line, uint enumerationId)
        {
            base.SetMappedWinIndex(reel, line, enumerationId);

            if (this._nudgingDirections.ContainsKey(reel))
            {
                var direction = this._nudgingDirections[reel];

                if (direction.Item1 == 1)
                {
                    this._nudgedEnumerationIds.Add(reel, new Tuple<uint, int>(enumerationId + 1 + (uint)line, direction.Item2));
                }
                else
                {
                    this._nudgedEnumerationIds.Add(reel, new Tuple<uint, int>((uint)(enumerationId - 1 - (this.lineCount - line - 1)), direction.Item2));
                }

                this._nudgingDirections.Remove(reel);
            }
        }
    }
}
