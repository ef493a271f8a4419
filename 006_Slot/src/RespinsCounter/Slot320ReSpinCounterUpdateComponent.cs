/*
 * Updates the respins counter from the current spin response. When its event handler runs, it
 * reads the response's ReSpinCount and gives the controller that value minus one.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot320.RespinsCounter
{
  public class Slot320ReSpinCounterUpdateComponent : SlotComponent
  {
    private readonly Slot320RespinsCounterController _respinsCounterController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IGameStateMachine<SpinResponse> _stateMachine;

    public Slot320ReSpinCounterUpdateComponent(
      Slot320RespinsCounterController respinsCounterController,
      IResponseProvider<SpinResponse> responseProvider,
      IGameStateMachine<SpinResponse> stateMachine)
    {
      _respinsCounterController = respinsCounterController;
      _responseProvider = responseProvider;
      _stateMachine = stateMachine;
    }

    private void OnMakeRequest(Event obj)
    {
      // For example, a current response with ReSpinCount 3 sets the counter to 2. No lower bound
      // is applied here.
      _respinsCounterController.UpdateRespinsCounter(_responseProvider.Current.ReSpinCount - 1);
    }
  }
}
