/*
 * Extends the slot bootstrapper with a single call that adds the environment's decorator
 * components, both the single-engine ones and their multi-engine counterparts, so that a slot
 * setup does not have to list them itself.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// Adds to a slot the environment's components that SlotEnvironmentModule binds: the decorators that
    /// give the machine environment's parts (reel engines, configs, icons, lines, sounds, footer, state, responses, control factory)
    /// to the components that ask for them as services.
    /// </summary>
    public static class SlotBootstrapperEnvironmentExtensions
    {
        /// <summary>
        /// An extension method, so it fits into a fluent setup chain: it takes the bootstrapper
        /// being built and returns the result of the last AddComponent call, so the caller can keep
        /// chaining.
        /// </summary>
        public static SlotBootstrapper AddEnvironmentComponents(this SlotBootstrapper bootstrapper)
        {
            // Adds 30 decorator components, one AddComponent call per type. The multi-engine
            // decorators (MultiReelEngine, MultiGameConfig and the MultiEngine ones) are added
            // with no check of how many reel engines the slot has, so every slot that calls this
            // gets both sets.
            return bootstrapper
                .AddComponent<ReelEngineDecoratorComponent>()
                .AddComponent<ReelConfigProviderDecoratorComponent>()
                .AddComponent<RhombusReelEngineDecoratorComponent>()
                .AddComponent<SpinResponseProviderDecoratorComponent>()
                .AddComponent<SpinStopFooterDecoratorComponent>()
                .AddComponent<SlotSceneProviderDecoratorComponent>()
                .AddComponent<SlotUiControlFactoryDecoratorComponent>()
                .AddComponent<BetManagerProviderDecoratorComponent>()
                .AddComponent<IconModelDecoratorComponent>()
                .AddComponent<IconEnumeratorDecoratorComponent>()
                .AddComponent<MultiReelEngineDecoratorComponent>()
                .AddComponent<ReelSoundModelDecoratorComponent>()
                .AddComponent<FreeSpinReelSoundModelDecoratorComponent>()
                .AddComponent<SlotStateProviderDecoratorComponent>()
                .AddComponent<GameConfigDecoratorComponent>()
                .AddComponent<LineModelDecoratorComponent>()
                .AddComponent<MultiEngineLinesRendererDecoratorComponent>()
                .AddComponent<MultiEngineIconRenderObjectDecoratorComponent>()
                .AddComponent<MultiEngineIconModelDecoratorComponent>()
                .AddComponent<MultiEngineReelsConfigsDecoratorComponent>()
                .AddComponent<LineRendererDecoratorComponent>()
                .AddComponent<IconRendererDecoratorComponent>()
                .AddComponent<MultiGameConfigDecoratorComponent>()
                .AddComponent<MultiEngineIconEnumeratorsDecoratorComponent>()
                .AddComponent<MultiEngineReelMappingDecoratorComponent>()
                .AddComponent<MultiEngineResponseHolderDecoratorComponent>()
                .AddComponent<MultiEngineSlotParamsDecoratorComponent>()
                .AddComponent<StartGameResponseProviderDecoratorComponent>()
                .AddComponent<AnticipatorActivatorDecoratorComponent>()
                .AddComponent<SpinFacadeDecoratorComponent>();
        }
    }
}
