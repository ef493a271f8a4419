using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    /// <summary>
    /// A sector (wedge) of the super bonus wheel: its base, tier and prize nodes, its backgrounds on the big and the
    /// little circle, the node that animates it, and the states that show and hide a new sector.
    /// </summary>
    public class ReelSector
    {
        public ReelSector(ControlNode sectorBase, ControlNode tierSector, ControlNode sector, ControlNode bigCircleBg,
            ControlNode littleCircleBg, ControlNode animation, string showState, string hideState)
        {
            SectorBase = sectorBase;
            TierSector = tierSector;
            Sector = sector;
            BigCircleBg = bigCircleBg;
            LittleCircleBg = littleCircleBg;
            Animation = animation;
            ShowState = showState;
            HideState = hideState;
        }

        public ControlNode SectorBase { get; }
        public ControlNode TierSector { get; }
        public ControlNode Sector { get; }
        public ControlNode BigCircleBg { get; }
        public ControlNode LittleCircleBg { get; }
        public ControlNode Animation { get; }
        public string ShowState { get; }
        public string HideState { get; }
    }
}
