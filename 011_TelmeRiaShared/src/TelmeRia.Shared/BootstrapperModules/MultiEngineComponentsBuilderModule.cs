using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// The slot scope of a multi engine slot (several reel engines on one screen): the dynamic state machine slot's
    /// components, with the icon enumerator that spins each engine's own reels, the icons render objects of each
    /// engine, one lines holder that serves every engine, the game state machine component that gives each engine its part of the start response and the spin
    /// requestor that gives each engine its part of each spin's response, without a bet multiplier (a machine whose animation
    /// engine is one of them, or that has a multiplier, registers its own).
    /// </summary>
    public class MultiEngineComponentsBuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // a reel engine for each engine (a machine that shifts its first line registers its own after)
            builder.Register(c => new TelmeRia.Shared.Slot.MultiEngine.MultiEngineReelEngineComponent()).As<TelmeRia.Shared.Slot.EnvironmentComponents.ReelEngineComponentBase>().InstancePerLifetimeScope();
            // each engine's icon model (a machine whose icons differ registers its own after)
            builder.RegisterType<TelmeRia.Shared.Slot.MultiEngine.IconModel.MultiEngineRightIconModelWithoutRecreationComponent>().As<TelmeRia.Slot.EnvironmentComponents.DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineIconRenderObjectComponent>().As<TelmeRia.Slot.EnvironmentComponents.IconRenderObjectComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineAnimRenderObjectComponent>().As<TelmeRia.Slot.EnvironmentComponents.AnimRenderObjectComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>().As<TelmeRia.Slot.EnvironmentComponents.LineRendererComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineGameStateMachineComponent>().As<TelmeRia.Slot.EnvironmentComponents.BaseGameLogicComponent>().InstancePerLifetimeScope();
            // one anticipator activator per engine, as the multi-engine animation components read it (AnticipatorActivator[engine])
            builder.RegisterType<MultiEngineAnticipatorActivatorComponent>().As<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<NullMultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();
            // each engine's own win-line animations (a machine that has its own registers them after)
            builder.RegisterType<TelmeRia.Slot.MultiEngine.Actions.Lines.MultiEngineRegularSpinAnimationComponent>().As<TelmeRia.Slot.Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.MultiEngine.Actions.Lines.MultiEngineBonusAnimationComponent>().As<TelmeRia.Slot.Actions.Lines.Animations.BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.MultiEngine.Actions.Lines.MultiEngineScatterAnimationComponent>().As<TelmeRia.Slot.Actions.Lines.Animations.ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.MultiEngine.Actions.Lines.MultiEngineFreeSpinAnimationComponent>().As<TelmeRia.Slot.Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            // the total win count of free spins that the builders of 245 and 249 add and their modules do not register
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
        }
    }
}
