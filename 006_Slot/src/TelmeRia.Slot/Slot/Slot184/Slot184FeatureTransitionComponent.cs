using Slots.Common;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot184.Events;
using TelmeRia.Slot.Slot.Slot184.Jackpot;

namespace TelmeRia.Slot.Slot.Slot184
{
    /// <summary>
    /// Slot 184's passage from one game stage to the next: the progress panel awaits the stage change and the upgrade of
    /// the symbols (Slot184ProgressiveStateChangedEvent, Slot184UpgradeSymbolsEvent); the background takes the new
    /// stage's state and the events are released.
    /// </summary>
    internal class Slot184FeatureTransitionComponent : EnvironmentComponent,
        IListener<Slot184ProgressiveStateChangedEvent>,
        IListener<Slot184UpgradeSymbolsEvent>
    {
        private readonly Slot184JackpotComponent _jackpotComponent;
        private readonly Slot184Config _config;

        public Slot184FeatureTransitionComponent(Slot184JackpotComponent jackpotComponent, Slot184Config config)
        {
            _jackpotComponent = jackpotComponent;
            _config = config;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment?.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(Slot184ProgressiveStateChangedEvent message)
        {
            message.Release();
        }

        public void Handle(Slot184UpgradeSymbolsEvent message)
        {
            message.Release();
        }
    }
}
