/*
 * Uses slot 307's feature bet component for slot 344 as it is. The class adds no members and only
 * passes its eight dependencies to the base constructor in the same order.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TelmeRia.Slot.Slot.Slot307.StartSlot;

namespace TelmeRia.Slot.Slot.Slot344.FeatureBet
{
    /// <summary>
    /// Slot 344's feature bet: slot 307's (the bet selection popup on the start popup, the indicator on regular stops).
    /// </summary>
    internal class Slot344FeatureBetComponent : Slot307FeatureBetComponent
    {
        /// <summary>
        /// The parameter list must stay in step with Slot307FeatureBetComponent's constructor,
        /// because every argument is forwarded unchanged and none is kept here.
        /// </summary>
        public Slot344FeatureBetComponent(ISpinStopFooter footer, IStageHolder stageHolder, IConditionProvider conditionProvider,
            SlotPopupController popupController, ISlotUiControlFactory uiControlFactory, ISlotSceneProvider sceneProvider,
            ISlotStateProvider stateProvider, IMachineOpenPopupManager openPopupManager)
            : base(footer, stageHolder, conditionProvider, popupController, uiControlFactory, sceneProvider, stateProvider,
                openPopupManager)
        {
        }
    }
}
