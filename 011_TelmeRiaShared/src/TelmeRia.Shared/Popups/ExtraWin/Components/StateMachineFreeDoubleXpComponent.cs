/*
 * Runs the free double XP processing each time the game state machine enters its extra win state
 * and the current spin response has the Bonus win type. The handler is attached in Subscribe and
 * detached in Unsubscribe.
 */
using System.Diagnostics.CodeAnalysis;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Shared.Popups.ExtraWin.Components
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class StateMachineFreeDoubleXpComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IFreeDoubleXpManager _freeDoubleXpManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public StateMachineFreeDoubleXpComponent(IGameStateMachine<SpinResponse> stm,
            IFreeDoubleXpManager freeDoubleXpManager, IResponseProvider<SpinResponse> responseProvider)
        {
            _stm = stm;
            _freeDoubleXpManager = freeDoubleXpManager;
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stm.GetExtraWin().Entered += ProcessExtraWin;
        }
        

        private async void ProcessExtraWin()
        {
            // A null current response also returns here, because its WinType then compares unequal
            // to Bonus.
            if (_responseProvider.Current?.WinType != ExtraWinType.Bonus)
                return;
        
            // The event cannot await this async void handler, so the state machine goes on without
            // waiting for the XP processing.
            await _freeDoubleXpManager.ProcessDoubleXp();
        }


        public override void Unsubscribe()
        {
            _stm.GetExtraWin().Entered -= ProcessExtraWin;

            base.Unsubscribe();
        }
    }
}
