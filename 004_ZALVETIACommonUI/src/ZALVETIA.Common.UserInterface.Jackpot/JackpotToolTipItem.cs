using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.Jackpot
{
    /// <summary>
    /// One jackpot pool of the jackpots tooltip: its button (whose states show the pool and its winners) and the
    /// winner's name text.
    /// </summary>
    public class JackpotToolTipItem
    {
        public ControlNode Button { get; set; }

        public AbstractTextRendererNode UserName { get; set; }
    }
}
