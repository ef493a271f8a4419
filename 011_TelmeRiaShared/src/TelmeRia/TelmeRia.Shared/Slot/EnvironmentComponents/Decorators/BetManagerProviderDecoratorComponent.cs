/*
 * Exposes the machine environment's bet manager as a provider by copying the reference in
 * Initialize, so BetManager is null until that call has run.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    public class BetManagerProviderDecoratorComponent : SlotComponent, IBetManagerProvider
    {
        public GameFeatureManager BetManager { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            BetManager = MachineEnvironment.BetManager;
        }
    }
}
