/*
 * Registers, for one jackpot type key, a popup factory and a show controller whose closing
 * behaviour is chosen from the closing structure type. The key string goes to both registrations
 * as their string constructor argument, so the factory's PopupType equals the key. Registering
 * this module once per key gives the aggregators one entry per jackpot type through IEnumerable
 * injection.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Popup;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Show;
using TelmeRia.Shared.Popups.Jackpot.Factory;

namespace TelmeRia.Shared.Popups.Jackpot.Modules
{
    public class JackpotPopupModule : global::Autofac.Module
    {
        private readonly string _jackpotTypeKey;
        private readonly PopupClosingStructureType _closingStructureType;
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        
        public JackpotPopupModule(
            string jackpotTypeKey,
            PopupClosingStructureType closingStructureType = PopupClosingStructureType.ButtonClose
        )
        {
            // Without a closing type argument, ButtonClose is used.
            _jackpotTypeKey = jackpotTypeKey;
            _closingStructureType = closingStructureType;
            // Thirteen closing types collapse onto three registrations: AutoCloseWithButton alone
            // uses the auto-close-with-button controller, AutoClose, Merged and AutoPlay use auto
            // close, and the other nine use button close.
            _closingStructuresRegistrationMapping = new Dictionary<PopupClosingStructureType, Action<ContainerBuilder>>()
            {
                {PopupClosingStructureType.ButtonClose, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AutoClose, RegisterAutoCloseStructure},
                {PopupClosingStructureType.AutoCloseWithButton, RegisterAutoButtonCloseStructure},
                {PopupClosingStructureType.Paytable, RegisterButtonCloseStructure},
                {PopupClosingStructureType.SingleAction, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AREA, RegisterButtonCloseStructure},
                {PopupClosingStructureType.Separate, RegisterButtonCloseStructure},
                {PopupClosingStructureType.Separated, RegisterButtonCloseStructure},
                {PopupClosingStructureType.Merged, RegisterAutoCloseStructure},
                {PopupClosingStructureType.Regular, RegisterButtonCloseStructure},
                {PopupClosingStructureType.Old, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AutoPlay, RegisterAutoCloseStructure},
                // slot 376's jackpot popups: closed by the player (guess)
                {PopupClosingStructureType.EmojiifyPopErrorFix, RegisterButtonCloseStructure},
            };
        }

        protected override void Load(ContainerBuilder builder)
        {
            // TypedParameter.From supplies the key to the string constructor parameter, and
            // JackpotPopupFactory stores it as PopupType.
            builder
                .RegisterType<JackpotPopupFactory>()
                .As<IJackpotPopupFactory>()
                .WithParameter(TypedParameter.From(_jackpotTypeKey))
                .InstancePerLifetimeScope();

            // A closing type missing from the mapping throws KeyNotFoundException when this module
            // loads.
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
        }
        
        /// <summary>
        /// Each register method adds one show controller, generic over its closing controller type,
        /// as IJackpotShowPopupController with this key; the controller aggregator collects it with
        /// the other show controllers and keys it by PopupType.
        /// </summary>
        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            builder
                .RegisterType<JackpotShowPopupController<JackpotPopupControllerButtonClose>>()
                .As<IJackpotShowPopupController>()
                .WithParameter(TypedParameter.From(_jackpotTypeKey))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Auto-close variant, otherwise identical to the button-close registration.
        /// </summary>
        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            builder
                .RegisterType<JackpotShowPopupController<JackpotPopupControllerAutoClose>>()
                .As<IJackpotShowPopupController>()
                .WithParameter(TypedParameter.From(_jackpotTypeKey))
                .InstancePerLifetimeScope();
        }
        
        private void RegisterAutoButtonCloseStructure(ContainerBuilder builder)
        {
            builder
                .RegisterType<JackpotShowPopupController<JackpotPopupControllerAutoCloseWithButton>>()
                .As<IJackpotShowPopupController>()
                .WithParameter(TypedParameter.From(_jackpotTypeKey))
                .InstancePerLifetimeScope();
        }
    }
}
