/*
 * Autofac module that chooses how the start-slot popup closes, based on the
 * StartSlotClosingStructureType given at construction. Load first pulls in StartSlotPopupModule.
 * It then registers one DynamicCloseStartPopupState per lifetime scope, so the controllers and
 * DynamicStartSlotTooltipComponent resolved in that scope share the same flag. Finally it maps the
 * type to exactly one controller class, registered as ShowStartSlotPopupController.
 */
using Autofac;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Component;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Controllers;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using System;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module
{
    public class DynamicCloseStartSlotPopupModule : Autofac.Module
    {
        private readonly StartSlotClosingStructureType _type;

        public DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType type)
        {
            _type = type;
        }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterType<DynamicCloseStartPopupState>().InstancePerLifetimeScope();
            builder.RegisterType<DynamicStartSlotTooltipComponent>().InstancePerLifetimeScope();

            // The types fall into four groups. AutoClose, WhileStateAction,
            // DelayedClosingNoDynamicClose and WelcomeFreeSpinsFirstSpin close when an animation
            // state finishes. ButtonClose, CompositeStructure, Slot267, DoubleAnimated and
            // FullFlow close on the back button. ScreenPress and SlotMachine close on a screen
            // press. ButtonCloseNoStart uses the variant that can close right after showing.
            switch (_type)
            {
                case StartSlotClosingStructureType.AutoClose:
                case StartSlotClosingStructureType.WhileStateAction:
                case StartSlotClosingStructureType.DelayedClosingNoDynamicClose:
                // slot 400's welcome free spins popup, gone by the first spin (guess: auto close)
                case StartSlotClosingStructureType.WelcomeFreeSpinsFirstSpin:
                    AutoCloseStructure(builder);
                    break;
                case StartSlotClosingStructureType.ButtonClose:
                case StartSlotClosingStructureType.CompositeStructure:
                case StartSlotClosingStructureType.Slot267:
                case StartSlotClosingStructureType.DoubleAnimated:
                // slot 390's start popup with the whole start flow (guess: button close)
                case StartSlotClosingStructureType.FullFlow:
                    ButtonCloseStructure(builder);
                    break;
                case StartSlotClosingStructureType.ScreenPress:
                case StartSlotClosingStructureType.SlotMachine:
                    ScreenPressCloseStructure(builder);
                    break;
                case StartSlotClosingStructureType.ButtonCloseNoStart:
                    ButtonCloseNoStartStructure(builder);
                    break;
                default:
                    // Any other value throws while the module loads, so a new enum member needs a
                    // case here before the module can be used.
                    throw new NotSupportedException($"Should be implemented for this popup structure type {_type}");
            }
        }

        /// <summary>
        /// Each structure method registers its controller under ShowStartSlotPopupController, the
        /// type that ShowStartSlotController opens. Each is also marked ExternallyOwned like the
        /// base registration, so disposal stays with the popup manager.
        /// </summary>
        private void ButtonCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<DynamicCloseOnButtonPressStartSlotPopupController>().As<ShowStartSlotPopupController>()
                .ExternallyOwned();
        }

        private void AutoCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<DynamicCloseAutoCloseStartSlotPopupController>().As<ShowStartSlotPopupController>()
                .ExternallyOwned();
        }

        private void ScreenPressCloseStructure(ContainerBuilder builder)
        {
            builder.RegisterType<DynamicCloseOnScreenPressStartSlotPopupController>().As<ShowStartSlotPopupController>()
                .ExternallyOwned();
        }

        private void ButtonCloseNoStartStructure(ContainerBuilder builder)
        {
            builder.RegisterType<DynamicCloseOnButtonPressNoStartSlotPopupController>().As<ShowStartSlotPopupController>()
                   .ExternallyOwned();
        }
    }
}
