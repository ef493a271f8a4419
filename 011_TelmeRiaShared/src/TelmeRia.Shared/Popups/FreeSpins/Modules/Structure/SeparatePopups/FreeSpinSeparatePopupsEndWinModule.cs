/*
 * Registers the separate end-with-win popup for one closing structure, fixed at construction. The
 * constructor maps each accepted PopupClosingStructureType to one of three registration methods.
 * Load runs the mapped method, which adds an externally owned popup controller and its
 * IFreeSpinEndWinPopupController, and then adds the shared end controller.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.EndWin;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups
{
    /// <summary>
    /// The free spins end popup with a win as a popup of its own, closing as the machine's closing structure says.
    /// </summary>
    public class FreeSpinSeparatePopupsEndWinModule : Module
    {
        /// <summary>
        /// Holds method groups bound to this instance; only the entry for _closingStructureType is
        /// ever invoked.
        /// </summary>
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        private readonly PopupClosingStructureType _closingStructureType;

        public FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType closingStructureType)
        {
            _closingStructureType = closingStructureType;

            // The table has 15 keys: 10 go to button close, 4 to auto close and 1 to auto close
            // with button, which is the same mapping as the start table. A repeated key would
            // throw ArgumentException here, at construction.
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
                // slots 400 and 390's: closed by the player (guesses)
                {PopupClosingStructureType.Closed, RegisterButtonCloseStructure},
                {PopupClosingStructureType.WithTransitionBeforeStart, RegisterButtonCloseStructure}
            };
        }

        /// <summary>
        /// The closing pair comes first, then SeparatePopupsFreeSpinsEndController with
        /// PreserveExistingDefaults. If an IFreeSpinEndPopupController was registered earlier, for
        /// example by FreeSpinSeparatePopupsEndNoWinModule, that one stays the default and this one
        /// is only added to the collection.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // A type with no entry makes the indexer throw KeyNotFoundException when Load runs.
            // None and CloseAfterCoroutines, which the no-win table accepts, are two such types.
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
            // the end popup of the separate popups: the one with a win or the one without, as the free spins ended
            builder.RegisterType<SeparatePopupsFreeSpinsEndController>().As<IFreeSpinEndPopupController>().InstancePerLifetimeScope().PreserveExistingDefaults();
        }

        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            // ExternallyOwned with the default per-dependency lifetime: each resolve builds a new
            // popup controller, and the container never disposes it.
            builder.RegisterType<SeparatePopupsFreeSpinsEndWinPopupButtonCloseController>().ExternallyOwned();
            // Unlike the popup controller, one end-win controller is shared within a lifetime
            // scope.
            builder.RegisterType<SeparatePopupsFreeSpinsEndWinButtonCloseController>().As<IFreeSpinEndWinPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsEndWinPopupAutoCloseController>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsEndWinAutoCloseController>().As<IFreeSpinEndWinPopupController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Only AutoCloseWithButton reaches this method.
        /// </summary>
        private void RegisterAutoCloseWithButtonStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsEndWinPopupAutoCloseWithButtonController>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsEndWinAutoCloseWithButtonController>().As<IFreeSpinEndWinPopupController>().InstancePerLifetimeScope();
        }
    }
}
