/*
 * Registers the separate re-trigger popup for one closing structure, fixed at construction. The
 * constructor maps each accepted PopupClosingStructureType to one of three registration methods.
 * Load runs only the mapped one, which adds an externally owned popup controller and the matching
 * IFreeSpinReTriggerPopupController. Unlike the end modules, it registers nothing else.
 */
using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.ReTrigger;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups
{
    /// <summary>
    /// The free spins re-trigger popup as a popup of its own, closing as the machine's closing structure says.
    /// </summary>
    public class FreeSpinSeparatePopupsReTriggerModule : Module
    {
        /// <summary>
        /// Holds method groups bound to this instance; only the entry for _closingStructureType is
        /// invoked.
        /// </summary>
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        private readonly PopupClosingStructureType _closingStructureType;

        public FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType closingStructureType)
        {
            _closingStructureType = closingStructureType;

            // The table has 17 keys: 11 go to auto close, 5 to button close and 1 to auto close
            // with button. Its key set differs from the start and end-win tables: Separated, Test
            // and Closed have no entry here, while BeforeAnimation, Merged,
            // LogoAnimationCompletion and NoButton appear only here. A repeated key would throw
            // ArgumentException at construction.
            _closingStructuresRegistrationMapping = new Dictionary<PopupClosingStructureType, Action<ContainerBuilder>>
            {
                {PopupClosingStructureType.ButtonClose, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AutoClose, RegisterAutoCloseStructure},
                {PopupClosingStructureType.AutoCloseWithButton, RegisterAutoCloseWithButtonStructure},
                {PopupClosingStructureType.OnAnimation, RegisterAutoCloseStructure},
                // slot 282's: the popup closes itself, before its animation (guess)
                {PopupClosingStructureType.BeforeAnimation, RegisterAutoCloseStructure},
                {PopupClosingStructureType.InstantClose, RegisterAutoCloseStructure},
                {PopupClosingStructureType.DefaultWithNextPopup, RegisterButtonCloseStructure},
                {PopupClosingStructureType.AnimationCompletionOnCloseButtonPress, RegisterButtonCloseStructure},
                {PopupClosingStructureType.SingleAction, RegisterButtonCloseStructure},
                {PopupClosingStructureType.CloseAfterCoroutines, RegisterAutoCloseStructure},
                {PopupClosingStructureType.Combined, RegisterAutoCloseStructure},
                {PopupClosingStructureType.Merged, RegisterAutoCloseStructure},
                {PopupClosingStructureType.LogoAnimationCompletion, RegisterAutoCloseStructure},
                {PopupClosingStructureType.SeparatedAndBlockSpin, RegisterAutoCloseStructure},
                // slot 400's re-trigger popup closes itself (no closing of its own), slot 390's is closed by the player (guesses)
                {PopupClosingStructureType.None, RegisterAutoCloseStructure},
                {PopupClosingStructureType.WithTransitionBeforeStart, RegisterButtonCloseStructure},
                // 383's: a popup without a button closes itself (guess)
                {PopupClosingStructureType.NoButton, RegisterAutoCloseStructure}
            };
        }

        protected override void Load(ContainerBuilder builder)
        {
            // A type with no entry makes the indexer throw KeyNotFoundException when Load runs, so
            // a machine must pass a type this table accepts, even if its start module accepts a
            // different set.
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
        }

        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            // ExternallyOwned with the default per-dependency lifetime: each resolve builds a new
            // popup controller that the container never disposes.
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerButtonClosePopupController>().ExternallyOwned();
            // One re-trigger controller is shared per lifetime scope.
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerButtonCloseController>().As<IFreeSpinReTriggerPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            // This is the target of 11 keys, including None and NoButton.
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerAutoClosePopupController>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerAutoCloseController>().As<IFreeSpinReTriggerPopupController>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Only AutoCloseWithButton reaches this method.
        /// </summary>
        private void RegisterAutoCloseWithButtonStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerAutoCloseWithButtonPopupController>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerAutoCloseWithButtonController>().As<IFreeSpinReTriggerPopupController>().InstancePerLifetimeScope();
        }
    }
}
