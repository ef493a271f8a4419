/*
 * Builds a switch animation for one mode. Each activation controller contributes its activate
 * action if its mode matches and its deactivate action otherwise.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch
{
  public abstract class ActionSlotSwitcherBase<TActivationContoller> : SlotSwitcherBase<TActivationContoller>, IActionSlotSwitcher, ISlotSwitcher
    where TActivationContoller : IActionSlotActivationController
  {
    public virtual AbstractIntervalAction GetSwitchAction(int mode)
    {
      List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
      foreach (TActivationContoller activationController in this.ActivationControllers)
        actions.Add(activationController.Mode == mode ? activationController.GetActivateAction() : activationController.GetDeactivateAction());
      // Actions run in sequence in controller order, so each transition starts only after the
      // previous one ends.
      return (AbstractIntervalAction) new SequenceInterval((IReadOnlyList<AbstractIntervalAction>) actions);
    }
  }
}
