/*
 * Dims the progression UI when a spin request is made during free spins whose current mode id is
 * 1, 2 or 4. It undims whenever free spins stop. Both handlers are attached in Subscribe and
 * removed in Unsubscribe.
 */
namespace TelmeRia.Slot.Slot.Slot363.Components
{
    using System.Collections.Generic;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Slot.Slot363.Providers;

    /// <summary>
    /// slot 363 progression util dimmed
    /// on enter state spin -> check current freespin mode -> dimmed
    /// OnStopFreeSpin -> static mode
    /// </summary>
    public class Slot363ProgressionDimmedComponent : SlotComponent
    {
        private readonly Slot363DimmedProvider _slot363DimmedProvider;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Free spin mode ids that dim the progression; every other mode leaves it as it is.
        /// </summary>
        private readonly List<int> _dimmedFsModes = new List<int>()
        {
            1,
            2,
            4
        };
        
        public Slot363ProgressionDimmedComponent(Slot363DimmedProvider slot363DimmedProvider,
        IGameStateMachine<SpinResponse> gameStateMachine,
        IResponseProvider<SpinResponse> responseProvider)
        {
            _slot363DimmedProvider = slot363DimmedProvider;
            _gameStateMachine = gameStateMachine;
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.SlotState.StopFreeSpins += SlotStateOnStopFreeSpins;
            _gameStateMachine.GetMakeRequest().Entering += OnSpin;
        }

        private void OnSpin()
        {
            // Spins outside free spins never dim.
            if (!MachineEnvironment.SlotState.IsFreespins)
            {
                return;
            }

            // The mode is read from the current response when the request is made, so the check
            // uses that response's mode id.
            if (_dimmedFsModes.Contains(_responseProvider.Current.freeSpinModeId))
            {
                _slot363DimmedProvider.Dim();
            }
        }
        
        public override void Unsubscribe()
        {
            _gameStateMachine.GetMakeRequest().Entering -= OnSpin;
            MachineEnvironment.SlotState.StopFreeSpins -= SlotStateOnStopFreeSpins;
            base.Unsubscribe();
        }

        /// <summary>
        /// Undims on every free spins stop, whatever the mode and whether or not Dim was called.
        /// </summary>
        private void SlotStateOnStopFreeSpins(SpinResponse spinResponse)
        {
            _slot363DimmedProvider.UnDim();
        }
    }
}
