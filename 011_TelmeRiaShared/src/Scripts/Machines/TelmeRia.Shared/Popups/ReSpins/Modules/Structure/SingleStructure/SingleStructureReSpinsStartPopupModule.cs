/*
 * Registers in Autofac the start-of-re-spins popup controller picked by the closing type given to
 * the constructor. The constructor builds a closing-type-to-method map, and Load runs the one
 * method stored for that type. Each method registers a concrete start popup controller as
 * ExternallyOwned. It also registers a generic SingleStructureReSpinsStartController over that
 * controller as IReSpinsStartPopupController, so consumers resolve the wrapper rather than the
 * concrete controller.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Start;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers.SingleStructure;

namespace TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure
{
    public class SingleStructureReSpinsStartPopupModule : Module
    {
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        private readonly PopupClosingStructureType _closingStructureType;

        public SingleStructureReSpinsStartPopupModule(PopupClosingStructureType closingStructureType)
        {
            _closingStructureType = closingStructureType;

            // Only five types have entries. ButtonClose and Regular give the button controller,
            // AutoClose and Immediately give the auto-close one, and AutoCloseWithButton gives the
            // combined one.
            _closingStructuresRegistrationMapping = new Dictionary<PopupClosingStructureType, Action<ContainerBuilder>>
            {
                {PopupClosingStructureType.ButtonClose, RegisterButtonCloseStructure},
                {PopupClosingStructureType.Regular, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AutoClose,RegisterAutoCloseStructure},
                {PopupClosingStructureType.AutoCloseWithButton,RegisterAutoButtonCloseStructure},
                {PopupClosingStructureType.Immediately,RegisterAutoCloseStructure}
            };
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Types mapped only in the end-popup module, such as CollapsingWin or Window, have no
            // entry here and make this lookup throw KeyNotFoundException.
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
        }

        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SingleStructureReSpinsStartPopupButtonCloseController>().ExternallyOwned();
            // The wrapper, one per lifetime scope, is what consumers get for
            // IReSpinsStartPopupController. Autofac does not dispose the ExternallyOwned inner
            // controller.
            builder.RegisterType<SingleStructureReSpinsStartController<SingleStructureReSpinsStartPopupButtonCloseController>>().As<IReSpinsStartPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SingleStructureReSpinsStartPopupAutoCloseController>().ExternallyOwned();
            builder.RegisterType<SingleStructureReSpinsStartController<SingleStructureReSpinsStartPopupAutoCloseController>>().As<IReSpinsStartPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoButtonCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SingleStructureReSpinsStartPopupAutoButtonCloseController>().ExternallyOwned();
            builder.RegisterType<SingleStructureReSpinsStartController<SingleStructureReSpinsStartPopupAutoButtonCloseController>>().As<IReSpinsStartPopupController>().InstancePerLifetimeScope();
        }
    }
}
