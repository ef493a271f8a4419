/*
 * Paytable popup that fills its average bet label with the spin response's average bet scaled by a
 * fixed factor.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot307.Paytable
{
  public class Slot307PaytablePopup : DynamicPaytablePopup
  {
    /// <summary>
    /// An average bet of 50 is shown as 50 × 200 = 10,000.
    /// </summary>
    private const int MultiplierAverageBet = 200;
    public Slot307PaytablePopup(ContainerNode node) : base(node)
    {
    }

    public override void PostInitialize(StartGameResponse startGame, SpinResponse spinResponse)
    {
      var averageBetText = _sceneObject.FindById<AbstractTextRendererNode>("average_bet_txt");
      // The cast to long comes before the multiply, so the product is computed in 64 bits.
      averageBetText.TextRenderer.Text = ((long)spinResponse.GetAverageBet() * MultiplierAverageBet).ToCommaSeparatedString();
    }
  }
}
