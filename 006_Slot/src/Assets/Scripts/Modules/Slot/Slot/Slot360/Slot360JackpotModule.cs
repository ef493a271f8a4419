/*
 * Registers Slot360's mega jackpot into an Autofac container, reusing the Slot305 jackpot module
 * and replacing only its social-jackpot registration. It adds a panel item module named
 * "Slot360MegaJackpot", then binds the Slot305 handler controller to the item controller
 * registered under that name and to jackpot id 3.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using TelmeRia.Slot.Slot.Slot305.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;

namespace TelmeRia.Slot.Slot.Slot360
{
    internal class Slot360JackpotModule : Slot305JackpotModule
    {
        private const int MegaJpId = 3;

        protected override void RegisterSocialJackpotSpecificModule(ContainerBuilder builder)
        {
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(
                NamedJackpot.Others,
                "Slot360MegaJackpot",
                JackpotItemStructureType.ComplexItem,
                "Mega-Hold n Respin"));
            
            // The handler receives MegaJpId as a typed int and the item controller resolved by
            // name; this name must match the one given to the panel item module just above, or the
            // handler is not wired to the Slot360 item.
            builder.RegisterType<Slot305JackpotHandlerController>()
                .WithParameter(TypedParameter.From(MegaJpId))
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot360MegaJackpot"))
                .InstancePerLifetimeScope();
        }
    }
}
