/*
 * Registers in Autofac the start-of-re-spins popup controller for popups with modes, picked by the
 * closing type given to the constructor. Load invokes the one registration method mapped to that
 * type. Each method registers a WithModes popup controller as ExternallyOwned, plus the generic
 * SingleStructureReSpinsStartController over it as IReSpinsStartPopupController, one per lifetime
 * scope. The WithModes controllers pass the DTO's ReSpinsModeId to every show, idle and hide call.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructureWithModes.Start;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers.SingleStructure;

namespace TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructureWithModes
{
    public class SingleStructureReSpinsStartPopupWithModesModule : Module
    {
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        private readonly PopupClosingStructureType _closingStructureType;

        public SingleStructureReSpinsStartPopupWithModesModule(PopupClosingStructureType closingStructureType)
        {
            _closingStructureType = closingStructureType;

            // Unlike the plain start module, Regular and Immediately have no entry here, so
            // passing either makes Load throw KeyNotFoundException. Window, NotAutoSet and Append
            // all use the button controller.
            _closingStructuresRegistrationMapping = new Dictionary<PopupClosingStructureType, Action<ContainerBuilder>>
            {
                {PopupClosingStructureType.ButtonClose, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AutoClose,RegisterAutoCloseStructure},
                {PopupClosingStructureType.AutoCloseWithButton,RegisterAutoButtonCloseStructure},
                {PopupClosingStructureType.Window,RegisterButtonCloseStructure},
                {PopupClosingStructureType.NotAutoSet,RegisterButtonCloseStructure},
                // slot 390's: closed by the player (guess)
                {PopupClosingStructureType.Append, RegisterButtonCloseStructure}
            };
        }

        protected override void Load(ContainerBuilder builder)
        {
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
        }

        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SingleStructureReSpinsStartPopupButtonCloseControllerWithModes>().ExternallyOwned();
            // The wrapper type comes from the plain single-structure controllers namespace; only
            // its type argument changes to the WithModes controller.
            builder.RegisterType<SingleStructureReSpinsStartController<SingleStructureReSpinsStartPopupButtonCloseControllerWithModes>>().As<IReSpinsStartPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SingleStructureReSpinsStartPopupAutoCloseControllerWithModes>().ExternallyOwned();
            // Gives the popup a controller that runs show, idle and hide with no player input.
            builder.RegisterType<SingleStructureReSpinsStartController<SingleStructureReSpinsStartPopupAutoCloseControllerWithModes>>().As<IReSpinsStartPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoButtonCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SingleStructureReSpinsStartPopupAutoButtonCloseControllerWithModes>().ExternallyOwned();
            // Gives the popup a controller that closes after idle or on a start-button press,
            // whichever comes first.
            builder.RegisterType<SingleStructureReSpinsStartController<SingleStructureReSpinsStartPopupAutoButtonCloseControllerWithModes>>().As<IReSpinsStartPopupController>().InstancePerLifetimeScope();
        }
    }
}
