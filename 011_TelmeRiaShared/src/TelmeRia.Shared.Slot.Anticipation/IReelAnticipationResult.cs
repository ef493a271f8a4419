/*
 * A per-reel anticipation outcome: the int reel index, the anticipated line indexes and icon ids,
 * a success flag, the icons on the reels as IconIndex values, and an int custom reel number.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Shared.Slot.Anticipation
{
    public interface IReelAnticipationResult
    {
        int ReelIndex { get; }

        IList<int> AnticipatedLineIndexes { get; }

        IList<int> AnticipatedIcons { get; }

        bool IsAnticipationSuccessful { get; }

        IList<IconIndex> IconsOnReels { get; }
        
        int PlayOnCustomReel { get; }
    }
}
