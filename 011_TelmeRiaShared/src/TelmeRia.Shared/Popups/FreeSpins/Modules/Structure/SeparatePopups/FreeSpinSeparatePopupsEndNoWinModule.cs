using System;
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.EndNoWin;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups
{
    /// <summary>
    /// The free spins end popup without a win as a popup of its own, closing as the machine's closing structure says.
    /// </summary>
    public class FreeSpinSeparatePopupsEndNoWinModule : Module
    {
        private readonly IDictionary<PopupClosingStructureType, Action<ContainerBuilder>> _closingStructuresRegistrationMapping;
        private readonly PopupClosingStructureType _closingStructureType;

        public FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType closingStructureType)
        {
            _closingStructureType = closingStructureType;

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
                // machine 333: the popup closes itself once its animations are done
                {PopupClosingStructureType.CloseAfterCoroutines, RegisterAutoCloseStructure},
                {PopupClosingStructureType.Combined, RegisterAutoCloseStructure},
                {PopupClosingStructureType.Separate, RegisterButtonCloseStructure},
                {PopupClosingStructureType.Separated, RegisterButtonCloseStructure},
                {PopupClosingStructureType.SeparatedAndSpinAllowed, RegisterButtonCloseStructure},
                // slot 400's popup without a win closes itself (no closing of its own), slot 390's is closed by the player (guesses)
                {PopupClosingStructureType.None, RegisterAutoCloseStructure},
                {PopupClosingStructureType.WithTransitionBeforeStart, RegisterButtonCloseStructure}
            };
        }

        protected override void Load(ContainerBuilder builder)
        {
            _closingStructuresRegistrationMapping[_closingStructureType].Invoke(builder);
            // the end popup of the separate popups (as the win module registers it, for a machine that registers its own win popup)
            builder.RegisterType<SeparatePopupsFreeSpinsEndController>().As<IFreeSpinEndPopupController>().InstancePerLifetimeScope().PreserveExistingDefaults();
        }

        private void RegisterButtonCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsEndNoWinPopupButtonCloseController>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsEndNoWinButtonCloseController>().As<IFreeSpinEndNoWinPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsEndNoWinPopupAutoCloseController>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsEndNoWinAutoCloseController>().As<IFreeSpinEndNoWinPopupController>().InstancePerLifetimeScope();
        }

        private void RegisterAutoCloseWithButtonStructure(ContainerBuilder builder)
        {
            builder.RegisterType<SeparatePopupsFreeSpinsEndNoWinPopupAutoCloseWithButtonController>().ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsEndNoWinAutoCloseWithButtonController>().As<IFreeSpinEndNoWinPopupController>().InstancePerLifetimeScope();
        }
    }
}
