/*
 * Returns the spin-stop footer to its idle spin state each time the game state machine enters
 * idle, for as long as the component is subscribed.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using GenericStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine;

namespace TelmeRia.Slot.Slot.Slot49
{
   public class Slot49UnlockFooterOnEndFreeSpinsComponent : SlotComponent
   {
      private readonly ISpinStopFooter _spinStopFooter;
      private readonly GenericStateMachine.IGameStateMachine<SpinResponse> _stateMachine;

      public Slot49UnlockFooterOnEndFreeSpinsComponent(ISpinStopFooter spinStopFooter, GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine)
      {
         _spinStopFooter = spinStopFooter;
         _stateMachine = stateMachine;
      }

      public override void Subscribe()
      {
         base.Subscribe();
         _stateMachine.GetIdle().Entered += OnIdle;
      }
      
      public override void Unsubscribe()
      {
         // Detaches before the base teardown, the reverse of Subscribe, so OnIdle no longer moves
         // the footer once the component is unsubscribed.
         _stateMachine.GetIdle().Entered -= OnIdle;
         base.Unsubscribe();
      }
      
      private void OnIdle()
      {
         _spinStopFooter.ToIdleSpin();
      }
   }
}
