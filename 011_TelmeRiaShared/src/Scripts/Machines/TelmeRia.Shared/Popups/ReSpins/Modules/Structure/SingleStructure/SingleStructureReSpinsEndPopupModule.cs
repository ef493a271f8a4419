/*
 * Registers in Autofac the end-of-re-spins popup controller picked by the closing type given to
 * the constructor. The constructor maps each supported closing type to one of three registration
 * methods. Load looks up the stored type and runs only that method, so the module adds exactly one
 * IReSpinsEndPopupController implementation. Each method registers a concrete popup controller
 * together with the generic SingleStructureReSpinsEndController that takes it as a type argument.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.End;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers.SingleStructure;

namespace TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure
{
    public class SingleStructureReSpinsEndPopupModule : Module
    { 
        /// <summary>
        /// Several closing types share a registration method; for example, both AutoClose and
        /// Immediately lead to the auto-close controller.
        /// </summary>
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        private readonly PopupClosingStructureType _closingStructureType;

        public SingleStructureReSpinsEndPopupModule(PopupClosingStructureType closingStructureType)
        {
            _closingStructureType = closingStructureType;

            _closingStructuresRegistrationMapping = new Dictionary<PopupClosingStructureType, Action<ContainerBuilder>>
            {
                {PopupClosingStructureType.ButtonClose, RegisterButtonCloseStructure},
                {PopupClosingStructureType.CollapsingWin, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AutoClose,RegisterAutoCloseStructure},
                {PopupClosingStructureType.AutoCloseWithButton,RegisterAutoButtonCloseStructure},
                {PopupClosingStructureType.Immediately,RegisterAutoCloseStructure},
                // machine 333's: the default closing, by the popup's button (as PopupClosingStructureType.Default)
                {PopupClosingStructureType.DefaultDelegate,RegisterButtonCloseStructure},
                {PopupClosingStructureType.Window,RegisterButtonCloseStructure},
                {PopupClosingStructureType.NotAutoSet,RegisterButtonCloseStructure},
                // slot 390's: closed by the player (guess)
                {PopupClosingStructureType.Append, RegisterButtonCloseStructure}
            };
        }

        protected override void Load(ContainerBuilder builder)
        {
            // A closing type with no entry in the mapping, such as Regular, makes the indexer
            // throw KeyNotFoundException when Autofac loads the module.
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
        }

        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            // ExternallyOwned keeps Autofac from disposing the concrete controller. Only the
            // generic wrapper is exposed as IReSpinsEndPopupController, with one instance per
            // lifetime scope.
            builder.RegisterType<SingleStructureReSpinsEndPopupButtonCloseController>().ExternallyOwned();
            builder.RegisterType<SingleStructureReSpinsEndController<SingleStructureReSpinsEndPopupButtonCloseController>>().As<IReSpinsEndPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SingleStructureReSpinsEndPopupAutoCloseController>().ExternallyOwned();
            // Same pairing as the button variant, with the auto-close controller as the type
            // argument.
            builder.RegisterType<SingleStructureReSpinsEndController<SingleStructureReSpinsEndPopupAutoCloseController>>().As<IReSpinsEndPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoButtonCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SingleStructureReSpinsEndPopupAutoButtonCloseController>().ExternallyOwned();
            builder.RegisterType<SingleStructureReSpinsEndController<SingleStructureReSpinsEndPopupAutoButtonCloseController>>().As<IReSpinsEndPopupController>().InstancePerLifetimeScope();
        }
    }
}
