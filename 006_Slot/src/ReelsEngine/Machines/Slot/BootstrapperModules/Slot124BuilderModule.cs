/*
 * Builds the Autofac registrations for the Slot124 machine on top of the dynamic state-machine
 * base module and the custom extra-win module. Icon operations for regular and free spins and a
 * freeze component are registered both as interfaces and as their concrete types. Two nudging
 * components resolve those concrete types, so within a scope both nudgers share one freeze
 * instance with anything that asks for ISlotActionsHelper. The rest configures slot params,
 * footer, animations, sounds, centering and scaling.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.MultiEngine;
using Autofac.Builder;
using TelmeRia.Shared;
using TelmeRia.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.Components.Sounds;
using Monosyne;
using Monosyne.Components;
using Monosyne.Vector;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.Vector4;
using Monosyne.Scene.Base;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot124BuilderModule : DynamicGameStateMachineBuilderModule
    {

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterModule<CustomExtraWinModule>();

            //Graphics slot params, slot footer & sound
            builder.Register(c => new Slot124SlotParams()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();            
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SymbolIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // The same scatter icon list is passed as both draw-order arguments.
            builder.Register(c => new  DefaultIconsDrawOrderComponent(Slot124Constants.ScatterIconList, Slot124Constants.ScatterIconList)).InstancePerLifetimeScope();
            builder.RegisterType<Slot124RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot124FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            // AsSelf is what lets the nudging lambdas below resolve the concrete operations type;
            // without it only the interface could be resolved.
            builder.RegisterType<Slot124IconOperationsComponent>().As<IIconOperationsComponent>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot124FreeSpinsIconOperationsComponent>().As<IIconFreeSpinsOperationsComponent>().AsSelf().InstancePerLifetimeScope();
            // Because of per-scope lifetime, the freeze instance given to both nudgers is the same
            // object that ISlotActionsHelper consumers receive.
            builder.RegisterType<Slot124FreezeComponent>().As<ISlotActionsHelper>().AsSelf().InstancePerLifetimeScope();
            // The ordinary nudger gets the regular-spin operations and 2.GetArray(), while the
            // free-spins nudger gets its own operations and the Slot124Constants free-spins list.
            builder.Register(
                c => new Slot124OrdinaryNudgingComponent(
                    c.Resolve<Slot124IconOperationsComponent>(),
                    c.Resolve<Slot124FreezeComponent>(),
                    2.GetArray()))
                .InstancePerLifetimeScope();

            builder.Register(
                c => new Slot124FreeSpinsNudgingComponent(
                    c.Resolve<Slot124FreeSpinsIconOperationsComponent>(),
                    c.Resolve<Slot124FreezeComponent>(),
                    Slot124Constants.FreeSpinsNudgingList))
                .InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<CustomAnticipatorsReelSoundModelComponent>().InstancePerLifetimeScope();
            // This is built explicitly so the background-sound component receives the fixed name
            // array { "reels_spin_0" } together with the slot state listener resolved from the
            // container.
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), new[] { "reels_spin_0" }))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // The scale uses an offset of (-77, -18) and a uniform factor of 1.165, which differ
            // from the values set in the Slot121 module.
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-77, -18), new Vector2D(1.165f, 1.165f))).InstancePerLifetimeScope();
        }
    }
}
