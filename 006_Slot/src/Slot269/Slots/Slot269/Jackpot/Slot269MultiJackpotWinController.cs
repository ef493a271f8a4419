/*
 * Gathers the collaborators for handling several jackpot wins in one round. They include the
 * jackpot panel, the provider of jackpots won on the current spin, the respin win storage, the
 * jackpot config, the jackpot popup controller and its data queue, and the stage holder. As
 * written, the class only captures them through its constructor into readonly fields and exposes
 * no other members.
 */
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.SlotCommon;

using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;

using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.Events;
using TelmeRia.Slot.Slot.Slot269.Respin;

using Monosyne.Ext;
using Slots.Common.StagesBase;

using TelmeRia.Slot.Slot.Slot253.Jackpot;
using Monosyne.Tools;

namespace TelmeRia.Slot.Slot.Slot269.Jackpot
{
    public class Slot269MultiJackpotWinController
    {
        private readonly Slot269JackpotConfig _config;
        private readonly IJackpotPanel<Slot253JackpotPanelItem> _panel;
        /// <summary>
        /// In this document the provider is implemented by Slot269JackpotDataProvider, whose
        /// GetJackpotsWon returns the current spin's wins ordered by id.
        /// </summary>
        private readonly ISlot269JackpotMultiWinProvider _dataProvider;

        private readonly IJackpotPopupController _jackpotPopupController;
        /// <summary>
        /// The queue and controller work as a pair: data is put into the queue, then the popup is
        /// shown, as the jackpot component does.
        /// </summary>
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        /// <summary>
        /// The storage keeps a running win total and hands out footer update actions that must run
        /// in the order they were created.
        /// </summary>
        private readonly Slot269RespinWinStorageController _winController;
        private readonly IStageHolder _stageHolder;

        public Slot269MultiJackpotWinController(
            IJackpotPanel<Slot253JackpotPanelItem> panel,
            ISlot269JackpotMultiWinProvider dataProvider,
            Slot269RespinWinStorageController winController,
            Slot269JackpotConfig config,
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IStageHolder stageHolder)
        {
            _panel = panel;
            _config = config;
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _stageHolder = stageHolder;
            _dataProvider = dataProvider;
            _winController = winController;
        }
    }
}
