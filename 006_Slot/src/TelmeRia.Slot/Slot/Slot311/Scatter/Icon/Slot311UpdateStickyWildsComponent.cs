using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    /// <summary>
    /// Slot 311's sticky wilds brought up to date when free spins are recovered: the scatter icons on the reels go
    /// through their controllers at once (sticky wilds put back, scatters substituted). A guess of the state.
    /// </summary>
    public class Slot311UpdateStickyWildsComponent : SlotComponent
    {
        private readonly Slot290IconFeatureProcessor _featureProcessor;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311UpdateStickyWildsComponent(Slot290IconFeatureProcessor featureProcessor, IGameStateMachine<SpinResponse> stateMachine)
        {
            _featureProcessor = featureProcessor;
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetFreeSpinRecovery().Entering += OnFreeSpinRecovery;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetFreeSpinRecovery().Entering -= OnFreeSpinRecovery;
            base.Unsubscribe();
        }

        private void OnFreeSpinRecovery()
        {
            _featureProcessor.ProcessFeature();
        }
    }
}
