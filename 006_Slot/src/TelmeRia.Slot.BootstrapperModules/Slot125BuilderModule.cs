/*
 * Registers slot 125's services on top of the multi-engine module. These cover its custom config,
 * params, network provider, icon enumerator, footer and layout, denomination and jackpot
 * components, draw order and sounds. They also include a set of landing animators that every spin
 * animation component receives. Because Autofac uses the last registration of a service as its
 * default, registrations here replace the base module's for the same service.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.Slot.Slot125.Animations;
using TelmeRia.Slot.Slot.Slot125.Config;
using TelmeRia.Slot.Slot.Slot125.FreeSpins;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using TelmeRia.Slot.Slot.Slot125.Popups;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 125 and the slots made on it (139, 202): a regular 5x3 engine and a 5x5 free spins engine,
    /// the denomination panel and its bet selection popups, the jackpot panel, wild and scatter landings.
    /// </summary>
    public class Slot125BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Overriding this makes a derived module load its own custom config.
        /// </summary>
        protected virtual int MachineId => 125;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // One config instance per scope answers for Slot125Config, IJackpotConfig and
            // ICustomGameConfig, so the jackpot component below reads the same object.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot125Config>(MachineId)).AsSelf().As<IJackpotConfig>().As<ICustomGameConfig>().InstancePerLifetimeScope();
            // PostConstruction runs on the activated instance before it is handed to whoever
            // resolved it.
            builder.RegisterType<Slot125SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope().OnActivated(p => p.Instance.PostConstruction());
            builder.RegisterType<Game125NetAPIProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            // These As<> registrations swap slot 125's types in for the base service types, so
            // components that ask for IconEnumeratorComponent, FooterComponent or
            // SlotCenteringComponent get them.
            builder.RegisterType<Slot125IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<DenominationHelper>().As<IDenominationHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot125DenominationPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot125StartSlotPopupsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot125JackpotTooltipComponent>().As<InfoTooltipComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot125SlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot125FreeSpinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            // Both scatter ids, the regular one and the free spins one, are handed to the draw
            // order component.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(new List<int> { Slot125Constants.ScatterIconId, Slot125Constants.FreeSpinsScatterIconId })).InstancePerLifetimeScope();
            builder.Register(c => new Slot125JackpotComponent(Slot125Constants.JackpotProgressiveIds, c.Resolve<IJackpotConfig>(), c.Resolve<IGameStateMachine<SpinResponse>>())).InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_fs", "reels_spin")).InstancePerLifetimeScope();

            // Scatters of both engines get the landed icon handling, using the "anim" and
            // "anticipation" animation names.
            builder.Register(c => new LandedIconComponent(new List<int> { Slot125Constants.ScatterIconId, Slot125Constants.FreeSpinsScatterIconId }, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            // Four landing animators follow: a wild one and a scatter one for the regular engine,
            // and the same pair for the free spins engine, each tied to that engine's icon id.
            builder.Register(c => new Slot125WildLandingAnimationComponent(Slot125Constants.RegularEngineIndex, false, Slot125Constants.WildIconId)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new Slot125WildLandingAnimationComponent(Slot125Constants.FreeSpinEngineIndex, false, Slot125Constants.FreeSpinsWildIconId)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(new[] { Slot125Constants.RegularEngineIndex }, false, Slot125Constants.ScatterIconId)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(new[] { Slot125Constants.FreeSpinEngineIndex }, false, Slot125Constants.FreeSpinsScatterIconId)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // Each spin animation component is given all ILandingAnimator registrations as an
            // array, in registration order, including any the base module adds.
            builder.Register(c => new Slot125RegularSpinAnimationComponent(c.Resolve<ILandingAnimator[]>())).As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot125FreeSpinsAnimationComponent(c.Resolve<ILandingAnimator[]>())).As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot125ScatterAnimationComponent(c.Resolve<ILandingAnimator[]>())).As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot125BonusAnimationComponent(c.Resolve<ILandingAnimator[]>())).As<BonusAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
