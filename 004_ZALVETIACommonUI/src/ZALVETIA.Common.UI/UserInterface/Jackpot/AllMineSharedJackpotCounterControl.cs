/*
 * Shows a shared-room jackpot counter as a scene control. Of its five prize-pool setters, only the
 * minor one changes the display, writing into the megaJackpotValue text node.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    [SceneResource("SharedRoomJackpot/AllMine/jackpot.object")]
    public partial class AllMineSharedJackpotCounterControl : UiControl, IJackpotLobbyCounterControl
    {
        /// <summary>
        /// Returns the control itself as the scene node that the lobby counter interface asks for.
        /// </summary>
        public AbstractNode SceneNode => this;
        
        public AllMineSharedJackpotCounterControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        public void SetMinorPrizePool(double value)
        {
            // The minor pool value lands in the node named megaJackpotValue, formatted by the
            // comma-separated string extension.
            _megaJackpotValue.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        public void SetMajorPrizePool(double value)
        {
            
        }

        public void SetGrandPrizePool(double value)
        {
            
        }

        public void SetSuperPrizePool(double value)
        {
            
        }

        public void SetUltimatePrizePool(double value)
        {
            
        }
    }
}
