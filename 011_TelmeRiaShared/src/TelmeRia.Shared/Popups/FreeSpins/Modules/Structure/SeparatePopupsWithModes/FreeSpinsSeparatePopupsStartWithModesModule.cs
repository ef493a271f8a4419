/*
 * Registers, in Autofac, the free spins start popup controllers for the closing structure given to
 * the constructor. The constructor maps each of the three PopupClosingStructureType values it
 * knows to a registration method, and Load runs the one that was picked. Every registration method
 * registers a per-mode popup controller type, plus a SeparatePopupsFreeSpinsStartController built
 * over that same type as the IFreeSpinStartPopupController.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopupsWithModes.Start;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopupsWithModes
{
    /// <summary>
    /// The free spins start popup as a popup of its own whose states are one per free spins mode, closing as the
    /// machine's closing structure says.
    /// </summary>
    public class FreeSpinsSeparatePopupsStartWithModesModule : Module
    {
        /// <summary>
        /// Filled once in the constructor and only read in Load; ButtonClose, AutoClose and
        /// AutoCloseWithButton each point to one registration method.
        /// </summary>
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        private readonly PopupClosingStructureType _closingStructureType;

        public FreeSpinsSeparatePopupsStartWithModesModule(PopupClosingStructureType closingStructureType)
        {
            _closingStructureType = closingStructureType;

            _closingStructuresRegistrationMapping = new Dictionary<PopupClosingStructureType, Action<ContainerBuilder>>
            {
                {PopupClosingStructureType.ButtonClose, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AutoClose, RegisterAutoCloseStructure},
                {PopupClosingStructureType.AutoCloseWithButton, RegisterAutoCloseWithButtonStructure}
            };
        }

        protected override void Load(ContainerBuilder builder)
        {
            // The dictionary indexer throws KeyNotFoundException when the stored value is not one
            // of the three mapped keys, so an unmapped closing structure fails when the module
            // loads instead of registering nothing.
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
        }

        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            // ExternallyOwned keeps the container from disposing instances of this controller,
            // leaving that to whoever resolves them.
            builder.RegisterType<SeparatePopupsFreeSpinsStartPopupButtonCloseControllerWithModes>().ExternallyOwned();
            // One wrapper per lifetime scope; its type argument fixes which popup controller it
            // works with.
            builder.RegisterType<SeparatePopupsFreeSpinsStartController<SeparatePopupsFreeSpinsStartPopupButtonCloseControllerWithModes>>().As<IFreeSpinStartPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsStartPopupAutoCloseControllerWithModes>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsStartController<SeparatePopupsFreeSpinsStartPopupAutoCloseControllerWithModes>>().As<IFreeSpinStartPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseWithButtonStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonControllerWithModes>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsStartController<SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonControllerWithModes>>().As<IFreeSpinStartPopupController>().InstancePerLifetimeScope();
        }
    }
}
