/*
 * Keeps the unmodified reels as nested integer lists, plus a list of MovedPosition source and
 * destination pairs.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class ReelMovementInfo
    {
        public List<List<int>> originalReelsWithoutModifications;
        public List<MovedPosition> movedPositions;
    }
}
#pragma warning restore 1591
