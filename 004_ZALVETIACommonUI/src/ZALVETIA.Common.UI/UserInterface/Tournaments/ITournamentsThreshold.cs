/*
 * Shows a score against a threshold, both as longs. It has two icon holders, an avatar set from
 * two ids and a name, and an intro animation.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments
{
    public interface ITournamentsThreshold
    {
        ContainerNode IconTopHolder { get; }
        ContainerNode IconProgressHolder { get; }
        void ShowIntroAnimation();
        void SetAvatar(string avatarId, string userSnId, string userName);
        void SetThresholdInfo(long score, long scoreThreshold);
    }
}
