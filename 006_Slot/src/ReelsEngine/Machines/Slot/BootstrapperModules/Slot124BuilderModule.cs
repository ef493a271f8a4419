using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Shared.Popups.ExtraWin.Modules;
using TelmeRia.Slot.Components.InfoTooltip;
using TelmeRia.Slot.Components.System;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Slot.Slot.Slot119.Sounds;
using Autofac.Builder;
using ZALVETIA.CasinoClient.Controls.Animation.Scale;
using ZALVETIA.JsonConfigs.Slot.Components.Scatter;
using TelmeRia.Shared;
using TelmeRia.Shared.Contexts.Dynamic;
using TelmeRia.Shared.Slot.Components.Animation;
using TelmeRia.Slot.Components.BonusGameGraphics.Components;
using TelmeRia.Slot.SoundsComponents;
using TelmeRia.Slot.Helper.Sound;
using TelmeRia.Slot.SlotCommon.Layouts;
using Monosyne;
using Monosyne.Components;
using Monosyne.Vector;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.Vector4;
using Monosyne.Scene.Base;
using Slots.Common.Interfaces;
using TelmeRia.Slot.Components.BigIcon.Module;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot124.BigIcon;
using TelmeRia.Slot.Slot.Slot124.Features.Hac;
using TelmeRia.Slot.Components.Popups;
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
            builder.Register(c => new  DefaultIconsDrawOrderComponent(Slot124Constants.ScatterIconList, Slot124Constants.ScatterIconList)).InstancePerLifetimeScope();
            builder.RegisterType<Slot124RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot124FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot124IconOperationsComponent>().As<IIconOperationsComponent>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot124FreeSpinsIconOperationsComponent>().As<IIconFreeSpinsOperationsComponent>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot124FreezeComponent>().As<ISlotActionsHelper>().AsSelf().InstancePerLifetimeScope();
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
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), new[] { "reels_spin_0" }))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-77, -18), new Vector2D(1.165f, 1.165f))).InstancePerLifetimeScope();
        }
    }
}
