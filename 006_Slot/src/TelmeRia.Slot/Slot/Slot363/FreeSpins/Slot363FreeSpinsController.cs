/*
 * Slot363 version of the free-spins controller. BeginFreeSpinsAsync switches the slot to free
 * spins and reinitialises the nudging engine. When the "IsOneOf3x3Types" condition holds, it also
 * replaces the stopped symbols and puts the spin-stop footer into its busy state.
 * EndFreeSpinsAsync switches back to slot index 0 and then resets the counter. The switcher,
 * counter and nudging instances go both to the base constructor and to private fields, so these
 * overrides act on the same objects the base class uses.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Nudging;
using TelmeRia.Slot.Slot.Slot363.Icons;
using TelmeRia.Slot.Slot.Slot363.Switcher;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot363.FreeSpins
{
    public class Slot363FreeSpinsController : Slot286FreeSpinsController
    {
        private readonly Slot363SlotSwitcherController _slotSwitcherController;
        private readonly Slot286FreeSpinsCounterController _counterController;
        private readonly Slot286OrdinaryNudgingComponent _nudgingComponent;
        private readonly ICondition _isOneOf3X3Type;
        private readonly Slot363FreeSpinsIconReplaceController _freeSpinsIconReplaceController;
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot363FreeSpinsController(Slot363SlotSwitcherController slotSwitcherController, 
            Slot286FreeSpinsCounterController counterController,
            Slot286OrdinaryNudgingComponent nudgingComponent,
            IConditionProvider conditionProvider,
            Slot363FreeSpinsIconReplaceController freeSpinsIconReplaceController,
            ISpinStopFooter spinStopFooter)
            : base(slotSwitcherController, counterController, nudgingComponent)
        {
            _slotSwitcherController = slotSwitcherController;
            _counterController = counterController;
            _nudgingComponent = nudgingComponent;
            _freeSpinsIconReplaceController = freeSpinsIconReplaceController;
            _spinStopFooter = spinStopFooter;
            _isOneOf3X3Type = conditionProvider.GetCondition<ICondition>("IsOneOf3x3Types");
        }

        public override Task BeginFreeSpinsAsync(CancellationToken token)
        {
            _slotSwitcherController.SwitchToFreeSpins();
            _nudgingComponent.ReInitEngine();
            
            // All of this runs synchronously, and the method returns an already completed task, so
            // awaiting callers wait for none of it.
            if (_isOneOf3X3Type.IsSatisfied())
            {
                _freeSpinsIconReplaceController.Replace();
                _spinStopFooter.ToBusySpin();
            }

            return Task.CompletedTask;
        }

        public override async Task EndFreeSpinsAsync(CancellationToken token)
        {
            // The counter is reset only after the switch finishes; if the switch is cancelled or
            // throws, the reset is skipped.
            await _slotSwitcherController.SwitchAsync(0, token);
            _counterController.SetDefaultState();
        }
    }
}
