/*
 * Registers, for one jackpot tier key, a popup factory and a show-popup controller that both get
 * that key as their string constructor argument; the parent module adds one copy of this module
 * per tier, each with its own key.
 */
using Autofac;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Show;
using TelmeRia.Shared.Popups.Jackpot.Factory;
using TelmeRia.Slot.Slot.Slot385.Jackpot;

namespace TelmeRia.Slot.Slot.Slot385.Module
{
    public class Slot385JackpotPopupModule : Autofac.Module
    {
        private readonly string _jackpotTypeKey;

        public Slot385JackpotPopupModule(string jackpotTypeKey)
        {
            _jackpotTypeKey = jackpotTypeKey;
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot385JackpotPopupFactory>()
                .As<IJackpotPopupFactory>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(_jackpotTypeKey));

            builder.RegisterType<JackpotShowPopupController<Slot385JackpotController>>()
                .As<IJackpotShowPopupController>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(_jackpotTypeKey));

            // ExternallyOwned keeps the container from disposing these controllers, and with no
            // lifetime set each resolve builds a new one.
            builder.RegisterType<Slot385JackpotController>()
                .ExternallyOwned();
        }
    }
}
