/*
 * Holds the state machine, spin response and footer needed for the free-spin counter. OnSpin
 * writes the footer's free-spins text as the current free spins minus one.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot349.Footer
{
  public class Slot349FreeSpinCounterComponent : SlotComponent
  {
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
    private readonly ISpinStopFooter _footer;

    public Slot349FreeSpinCounterComponent(IGameStateMachine<SpinResponse> stateMachine,
      IResponseProvider<SpinResponse> spinResponseProvider,
      ISpinStopFooter footer)
    {
      _stateMachine = stateMachine;
      _spinResponseProvider = spinResponseProvider;
      _footer = footer;
    }

    private void OnSpin(Event obj)
    {
      // Shows one less than the reported count, e.g. CurrentFreeSpins 5 shows "4".
      _footer.SlotFooter.FreeSpinsText.TextRenderer.Text =
        (_spinResponseProvider.Current.CurrentFreeSpins - 1).ToString();
    }
  }
}
