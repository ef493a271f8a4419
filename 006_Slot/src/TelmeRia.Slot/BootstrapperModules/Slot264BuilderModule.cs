/*
 * Extends slot 252's module: base.Load runs all of 252's registrations first. This module then
 * adds 264's sticky-icon, jackpot and total-win components, slot 238's start-slot popup, respin
 * and random sounds, and a free-spins activity detector.
 */
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot252;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot238;
using TelmeRia.Slot.Slot.Slot252.RespinAnimation;
using TelmeRia.Slot.Slot.Slot264;
using TelmeRia.Slot.Slot.Slot264.AnimationComponents;
using TelmeRia.Slot.Slot.Slot264.StickyIcons;
using IGenericGameStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 264: slot 252's (264's total win animation and response providers are 252's; guess: its
    /// config, slot params, switcher and reels layout are 252's too), with what 264's builder adds.
    /// </summary>
    public class Slot264BuilderModule : Slot252BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot264StickyIconComponent>().InstancePerLifetimeScope();
            // The jackpot reads progressive ids and settings from Slot252Config, the same
            // per-scope instance resolved twice. It also takes the generic state machine, the
            // respin animation controller and the spin response provider, and Autofac throws if
            // any of these is not registered by the base modules.
            builder.Register(c => new Slot264JackpotComponent(
                    c.Resolve<Slot252Config>().JackpotProgressiveIds,
                    c.Resolve<Slot252Config>(),
                    c.Resolve<IGenericGameStateMachine>(),
                    c.Resolve<ISlot252RespinAnimationController>(),
                    c.Resolve<IResponseProvider<SpinResponse>>()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot238StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137RespinSoundsComponent>().InstancePerLifetimeScope();
            // Served as IActivityFreeSpinsDetector; a single resolve gets this registration over
            // any earlier one of that service.
            builder.RegisterType<FreeSpinsActivityEngineDetector>().As<IActivityFreeSpinsDetector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot264TotalWinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
