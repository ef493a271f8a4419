/*
 * Registers the separate start popup for one closing structure, fixed at construction. The
 * constructor maps each accepted PopupClosingStructureType to one of three registration methods,
 * and Load runs only the mapped one. Each method adds an externally owned popup controller. It
 * then closes the generic SeparatePopupsFreeSpinsStartController over that same popup controller
 * type and registers it as IFreeSpinStartPopupController.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Start;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups
{
    /// <summary>
    /// The free spins start popup as a popup of its own, closing as the machine's closing structure says.
    /// </summary>
    public class FreeSpinSeparatePopupsStartModule : Module
    {
        /// <summary>
        /// Holds method groups bound to this instance; only the entry for _closingStructureType is
        /// invoked.
        /// </summary>
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        private readonly PopupClosingStructureType _closingStructureType;

        public FreeSpinSeparatePopupsStartModule(PopupClosingStructureType closingStructureType)
        {
            _closingStructureType = closingStructureType;

            // The table has 15 keys: 10 go to button close, 4 to auto close and 1 to auto close
            // with button; the end-win table maps the same keys the same way. A repeated key would
            // throw ArgumentException at construction.
            _closingStructuresRegistrationMapping = new Dictionary<PopupClosingStructureType, Action<ContainerBuilder>>
            {
                {PopupClosingStructureType.ButtonClose, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AutoClose, RegisterAutoCloseStructure},
                {PopupClosingStructureType.AutoCloseWithButton, RegisterAutoCloseWithButtonStructure},
                {PopupClosingStructureType.OnAnimation, RegisterAutoCloseStructure},
                // slot 282's: the popup closes itself after its animation, as OnAnimation (guess)
                {PopupClosingStructureType.AfterAnimation, RegisterAutoCloseStructure},
                {PopupClosingStructureType.InstantClose, RegisterAutoCloseStructure},
                {PopupClosingStructureType.DefaultWithNextPopup, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AnimationCompletionOnCloseButtonPress, RegisterButtonCloseStructure},
                {PopupClosingStructureType.SingleAction, RegisterButtonCloseStructure},
                {PopupClosingStructureType.Separate, RegisterButtonCloseStructure},
                {PopupClosingStructureType.SeparatedAndSpinAllowed, RegisterButtonCloseStructure},
                {PopupClosingStructureType.Separated, RegisterButtonCloseStructure},
                // machine 340's free spins popups (Slot340FreeSpinsModule): closed by their button (a guess)
                {PopupClosingStructureType.Test, RegisterButtonCloseStructure},
                // slots 400 and 390's: closed by the player, after the transition that comes before the free spins (guesses)
                {PopupClosingStructureType.Closed, RegisterButtonCloseStructure},
                {PopupClosingStructureType.WithTransitionBeforeStart, RegisterButtonCloseStructure}
            };
        }

        protected override void Load(ContainerBuilder builder)
        {
            // A type with no entry makes the indexer throw KeyNotFoundException when Load runs.
            // None and NoButton, which the re-trigger table accepts, are two such types.
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
        }

        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            // ExternallyOwned with the default per-dependency lifetime: each resolve builds a new
            // popup controller that the container never disposes.
            builder.RegisterType<SeparatePopupsFreeSpinsStartPopupButtonCloseController>().ExternallyOwned();
            // The start controller is closed over the popup controller registered on the line
            // above, so each closing style gets its own constructed generic type, shared per
            // lifetime scope.
            builder.RegisterType<SeparatePopupsFreeSpinsStartController<SeparatePopupsFreeSpinsStartPopupButtonCloseController>>().As<IFreeSpinStartPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsStartPopupAutoCloseController>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsStartController<SeparatePopupsFreeSpinsStartPopupAutoCloseController>>().As<IFreeSpinStartPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseWithButtonStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonController>().ExternallyOwned();
            // Only AutoCloseWithButton reaches this method.
            builder.RegisterType<SeparatePopupsFreeSpinsStartController<SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonController>>().As<IFreeSpinStartPopupController>().InstancePerLifetimeScope();
        }
    }
}
