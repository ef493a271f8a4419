/*
 * Registers the wheel game types and its sector handlers, all per lifetime scope. Seven handlers
 * are registered under ISlot369WheelSectorHandler: one social jackpot handler, three feature
 * handlers and three jackpot handlers. Each feature or jackpot handler is bound to its sector type
 * through a typed parameter. A consumer that resolves a collection of handlers receives all seven
 * in registration order. The social jackpot parts get their controllers from the registrations
 * named "Slot369MegaJackpot".
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Slot.Slot369.Wheel;
using TelmeRia.Slot.Slot.Slot369.Wheel.SectorHandlers;
using TelmeRia.Slot.Slot.Slot369.Wheel.Wheel;

namespace TelmeRia.Slot.Slot.Slot369.Modules {
  public class Slot369WheelModule : Module {
    protected override void Load(ContainerBuilder builder) {
      // The first four types are registered only as themselves, so they can be resolved only by
      // their concrete class.
      builder
        .RegisterType<Slot369WheelGameResultProcessor>()
        .InstancePerLifetimeScope();
      builder
        .RegisterType<Slot369WheelControllerFacade>()
        .InstancePerLifetimeScope();
      builder
        .RegisterType<Slot369WheelComponent>()
        .InstancePerLifetimeScope();
      // This constructor parameter is filled from the named registration instead of the default
      // one for that interface.
      builder
        .RegisterType<Slot369WheelGameProcessor>()
        .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot369MegaJackpot"))
        .InstancePerLifetimeScope();

      // Both the item controller and the anticipation controller for this handler come from the
      // same named social jackpot.
      builder
        .RegisterType<Slot369WheelSectorSocialJackpotHandler>()
        .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot369MegaJackpot"))
        .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot369MegaJackpot"))
        .As<ISlot369WheelSectorHandler>()
        .InstancePerLifetimeScope();
      // The same class is registered three times; only the sector type passed in distinguishes the
      // three instances.
      builder
        .RegisterType<Slot369WheelSectorFeatureHandler>()
        .WithParameter(TypedParameter.From(Slot369WheelSectorType.BARN_BONUS_FEATURE))
        .As<ISlot369WheelSectorHandler>()
        .InstancePerLifetimeScope();
      builder
        .RegisterType<Slot369WheelSectorFeatureHandler>()
        .WithParameter(TypedParameter.From(Slot369WheelSectorType.HEFTY_HEN_FEATURE))
        .As<ISlot369WheelSectorHandler>()
        .InstancePerLifetimeScope();
      builder
        .RegisterType<Slot369WheelSectorFeatureHandler>()
        .WithParameter(TypedParameter.From(Slot369WheelSectorType.WIND_MEAL_FEATURE))
        .As<ISlot369WheelSectorHandler>()
        .InstancePerLifetimeScope();
      // The three jackpot handlers follow the same pattern, one each for the MINI, MINOR and MAJOR
      // jackpot sectors.
      builder
        .RegisterType<Slot369WheelSectorJackpotHandler>()
        .WithParameter(TypedParameter.From(Slot369WheelSectorType.MINI_JACKPOT))
        .As<ISlot369WheelSectorHandler>()
        .InstancePerLifetimeScope();
      builder
        .RegisterType<Slot369WheelSectorJackpotHandler>()
        .WithParameter(TypedParameter.From(Slot369WheelSectorType.MINOR_JACKPOT))
        .As<ISlot369WheelSectorHandler>()
        .InstancePerLifetimeScope();
      builder
        .RegisterType<Slot369WheelSectorJackpotHandler>()
        .WithParameter(TypedParameter.From(Slot369WheelSectorType.MAJOR_JACKPOT))
        .As<ISlot369WheelSectorHandler>()
        .InstancePerLifetimeScope();
    }
  }
}
