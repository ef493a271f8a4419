/*
 * Builds on the Slot364 setup for the Slot373 game by replacing RegisterSlotSpecific as a whole.
 * It reuses the Slot364 scatter, free-spin and jackpot component types but binds them to
 * dependencies named "Slot373MegaJackpot". Slot373's own footer, free spins counter and social
 * jackpot module take the place of Slot364's.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot364;
using TelmeRia.Slot.Slot.Slot364.WinLines;
using TelmeRia.Slot.Slot.Slot373.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot373.Modules;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot373BuilderModule : Slot364BuilderModule
    {
        /// <summary>
        /// There is no base call, so none of Slot364's RegisterSlotSpecific registrations are
        /// added, including Slot364SocialJackpotModule and Slot364FooterComponent. Anything this
        /// game still needs from there must be registered again here, as the scatter provider is.
        /// </summary>
        protected override void RegisterSlotSpecific(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot364ScatterWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForKeyed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds"));

            // Same type as in Slot364, but the anticipation controller parameter is resolved by
            // the name Slot373MegaJackpot. A matching named registration must exist in the
            // container or this parameter cannot be supplied.
            builder
                .RegisterType<Slot364FreeSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController>("Slot373MegaJackpot"))
                .As<TelmeRia.Slot.Actions.Lines.Animations.FreeSpinAnimationComponent>()
                .As<TelmeRia.Slot.Actions.ISlotActionProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot364ScatterAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController>("Slot373MegaJackpot"))
                .As<TelmeRia.Slot.Actions.Lines.Animations.ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot364SocialJackpotController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller.ISocialJackpotItemController>("Slot373MegaJackpot"))
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController>("Slot373MegaJackpot"));

            builder
                .RegisterType<Slot373FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // Registered only by its concrete type, so consumers must ask for
            // Slot373FreeSpinsCounterComponent itself.
            builder
                .RegisterType<Slot373FreeSpinsCounterComponent>()
                .InstancePerLifetimeScope();

            // The module is added last. Its position matters only if it registers a service
            // already registered above, in which case its registration wins a single resolve.
            builder.RegisterModule<Slot373SocialJackpotModule>();
        }
    }
}
