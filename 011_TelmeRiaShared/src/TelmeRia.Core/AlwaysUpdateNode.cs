using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Core
{
    /// <summary>
    /// A node of the game (not of a scene) whose children go on updating while the slot scene is hidden or paused:
    /// the holder of tickers, timers and running actions.
    /// </summary>
    public class AlwaysUpdateNode : ContainerNode
    {
        public AlwaysUpdateNode(IGame game) : base(game)
        {
            Id = nameof(AlwaysUpdateNode);
        }
    }
}
