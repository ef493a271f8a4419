/*
 * Switches the Slot370 background between its regular and free-spin looks on two scene nodes at
 * once. Initialize finds the "slot_0" control node, and Subscribe makes the end-of-free-spins
 * state show the regular look on both entering and leaving. After each spin, ChangeBackground
 * picks the free-spin look while the response still has free spins, or while the
 * "IS_FREE_SPIN_END_WHEEL_GAME" condition holds. That condition covers free spins that ended into
 * a pending bonus wheel.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot370.Background
{
   public class Slot370CustomBackgroundComponent : CustomBackgroundComponent
   {
      private readonly ICondition _isRestoreFsCondition;
      private readonly string _slotNodeId = "slot_0";
      /// <summary>
      /// Set only in Initialize, so both Show methods depend on Initialize having run first.
      /// </summary>
      private ControlNode _slotNode;

      public Slot370CustomBackgroundComponent(IConditionProvider conditionProvider,
         string backgroundId = "background",
         string regularBackground = "default",
         string freeSpinBackground = "fs",
         string respinBackground = "respin") :
         base(backgroundId, regularBackground, freeSpinBackground, respinBackground)
      {
         _isRestoreFsCondition =  conditionProvider.GetCondition<ICondition>("IS_FREE_SPIN_END_WHEEL_GAME");
      }

      public override void Initialize()
      {
         base.Initialize();
         _slotNode = MachineEnvironment.SlotScene.FindById<ControlNode>(_slotNodeId);
      }
      
      public override void Subscribe()
      {
         base.Subscribe();
         GameStateMachine.EndOfFreeSpins.Entered += ShowRegularBackground;
         GameStateMachine.EndOfFreeSpins.Exited += ShowRegularBackground;
      }

      public override void Unsubscribe()
      {
         // The guard lets Unsubscribe run even when no state machine is available, and both
         // handlers are detached before the base class unsubscribes.
         if (GameStateMachine != null)
         {
            GameStateMachine.EndOfFreeSpins.Entered -= ShowRegularBackground;
            GameStateMachine.EndOfFreeSpins.Exited -= ShowRegularBackground;
         }
         base.Unsubscribe();
      }

      protected override void ChangeBackground(SpinResponse current, SpinResponse previous)
      {
         // For example, on a restore where the free spins have run out but the server still routes
         // to the bonus game, Count is 0 but the condition holds, so the free-spin look stays.
         if (current.FreeSpins.Count > 0 || _isRestoreFsCondition.IsSatisfied())
         {
            ShowFreeSpinBackground();
         }
         else
         {
            ShowRegularBackground();
         }
      }

      protected override void ShowFreeSpinBackground()
      {
         // The two nodes take different event names: the slot node takes "fs"/"bg" and the
         // background takes "fs"/"default".
         _slotNode.PostStateMachineEvent("fs");
         _background.PostStateMachineEvent("fs");
      }

      protected override void ShowRegularBackground()
      {
         _slotNode.PostStateMachineEvent("bg");
         _background.PostStateMachineEvent("default");
      }
   }
}
