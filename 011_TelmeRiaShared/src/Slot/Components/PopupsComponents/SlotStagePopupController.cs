using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Components.PopupsComponents
{
    [Obsolete("Use IMachineOpenPopupManager instead with own popup controller")]
    public class SlotStagePopupController
    {
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotUiControlFactory _controlFactory;

        public SlotStagePopupController(
            IEventAggregator eventAggregator,
            IStageHolder stageHolder,
            ISlotUiControlFactory controlFactory)
        {
            _eventAggregator = eventAggregator;
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
        }

        public async Task<TResult> ShowNewPopupV3Async<TPopup, TResult>(Action<TPopup> configureAction, CancellationToken token)
            where TPopup : ZALVETIA.Common.UserInterface.Popups.PopupV3Base<TResult>
        {
            try
            {
                var popup = 
                    await _controlFactory.CreateAndInitializeAsync<TPopup>(token);
                configureAction(popup);
                token.ThrowIfCancellationRequested();

                return await _stageHolder.CurrentStage.Screen.ShowPopupV3Async(popup, token);
            }
            catch (OperationCanceledException)
            {
                return default;
            }
            finally
            {
                _eventAggregator.SendMessage(new SlotEvents.PopupIsClosed());
            }
        }

        public Task ShowNewPopupV3Async<TPopup>(Action<TPopup> configureAction, CancellationToken token) where TPopup : ZALVETIA.Common.UserInterface.Popups.PopupV3Base<Unit>
        {
            return ShowNewPopupV3Async<TPopup, Unit>(configureAction, token);
        }

    }
}
