/*
 * Reuses the Slot305 re-spins module for Slot360, registering its re-spins controller once per
 * lifetime scope with an anticipation controller resolved under "Slot360MegaJackpot", the name the
 * Slot360 jackpot module gives its panel item.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Slot.Slot.Slot305.ReSpins;
using TelmeRia.Slot.Slot.Slot305.Modules;

namespace TelmeRia.Slot.Slot.Slot360
{
    public class Slot360ReSpinsModule : Slot305ReSpinsModule
    {
        protected override void RegisterSocialJackpotSpecific(ContainerBuilder builder)
        {
            builder.RegisterType<Slot305ReSpinsController>()
                .InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot360MegaJackpot"));
        }
    }
}
