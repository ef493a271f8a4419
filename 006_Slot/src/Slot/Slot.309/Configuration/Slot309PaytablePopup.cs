/*
 * Paytable popup for slot 309 that, after initialization, writes the total bet to the scene text
 * object "average_bet_txt".
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <inheritdoc />
    public class Slot309PaytablePopup : DynamicPaytablePopup
    {
        private const string MultiplierTextObjectName = "average_bet_txt";

        /// <inheritdoc />
        public Slot309PaytablePopup(ContainerNode node) : base(node)
        {
        }

        /// <inheritdoc />
        public override void PostInitialize(StartGameResponse startGame, SpinResponse spinResponse)
        {
            // The total is AverageBet times LinesCount, computed as long before comma formatting.
            // For example, 50 with 20 lines gives 1000, shown with comma grouping.
            _sceneObject.FindById<AbstractTextRendererNode>(MultiplierTextObjectName).TextRenderer.Text = (((long)spinResponse.AverageBet) * startGame.LinesCount).ToCommaSeparatedString();
        }
    }
}
