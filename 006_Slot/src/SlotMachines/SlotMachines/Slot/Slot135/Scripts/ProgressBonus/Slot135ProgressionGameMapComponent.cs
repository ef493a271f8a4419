/*
 * Shows the progression map popup and turns the server's scatter choice into the next game state.
 * The map opens after the initial game state when the restored response is a scatter, or when the
 * progress panel runs the bonus. Each showing sends a popup-opened event, requests the scatter
 * result for choice 0, builds and shows the popup, applies the result to the scatter state's
 * response and then sends a popup-closed event. Cancellation during any of these steps ends the
 * sequence without applying the result or sending the closed event.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.ScatterGameSelector;
using Slots.Common.API.Model.Machine;
using Task = System.Threading.Tasks.Task;
using TelmeRia.Shared.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot135.ProgressBonus
{
    internal class Slot135ProgressionGameMapComponent : SlotComponent, ISlotBonus
    {
        /// <summary>
        /// Never filled here, so the list stays empty.
        /// </summary>
        public List<int> BonusIds { get; } = new List<int>();
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        /// <summary>
        /// Index of the single choice sent with every scatter request and used to build the
        /// selection.
        /// </summary>
        private const int ChoiceIndex = 0;
        private SlotPopupController _popupController;


        public Slot135ProgressionGameMapComponent(IGameStateMachine<SpinResponse> stateMachine)
        {
            _stateMachine = stateMachine;
        }


        public override void Initialize()
        {
            base.Initialize();
            _popupController = new SlotPopupController(MachineEnvironment.EventAggregator);
        }

        public void InitializeData(MachineEnvironment machineEnvironment)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();

            if (_stateMachine != null)
            {
                _stateMachine.GetInitGame().ParamedExited += OnGameInited;
            }
        }

        public override void Unsubscribe()
        {
            if (_stateMachine != null)
            {
                _stateMachine.GetInitGame().ParamedExited -= OnGameInited;
            }

            base.Unsubscribe();
        }

        /// <summary>
        /// async void handler for a state-machine event: exceptions other than cancellation, which
        /// ShowMapAsync catches, are not returned to any caller.
        /// </summary>
        private async void OnGameInited(SpinResponse current, SpinResponse previous)
        {
            if (current.IsScatter == true)
            {
                await ShowMapAsync(current.ProgressiveStates as List<ProgressiveState>);
            }
        }

        /// <summary>
        /// Waits for the whole map sequence and then returns an empty result; the real outcome is
        /// written into the state machine by ProcessResult.
        /// </summary>
        public async System.Threading.Tasks.Task<ProgressBonusResult> Run(SpinResult spinResult)
        {
            await ShowMapAsync(spinResult.progressiveStates);
            return new ProgressBonusResult();
        }

        private async Task ShowMapAsync(List<ProgressiveState> progressiveStates)
        {
            try
            {
                MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
                // The scatter result is fetched before the popup is created, because the popup
                // needs its total win up front.
                var status = await GetStatusAsync();
                var popup = await CreateMapPopupAsync(progressiveStates, status);
                await _popupController.ShowAsyncV3(popup);
                ProcessResult(status);
                MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsClosed>();
            }
            catch (System.OperationCanceledException) { }
        }

        private async System.Threading.Tasks.Task<GameSelected> GetStatusAsync()
        {
            var scatterResult = await MachineEnvironment.DoScatterRequestAsync(ChoiceIndex);
            // A null server result becomes an EmptyGameSelected instead of an exception.
            if (scatterResult == null)
            {
                return new EmptyGameSelected();
            }

            // The type comes only from the first scatter info: Bonus when its Bonus flag is set,
            // otherwise FreeSpin.
            return new GameSelected(scatterResult.ScatterInfos, ChoiceIndex)
                   {
                       Type = scatterResult.ScatterInfos[0].Bonus ? FeaturedType.Bonus : FeaturedType.FreeSpin,
                       TotalWin = (long)scatterResult.TotalWin
                   };
        }

        private async System.Threading.Tasks.Task<Slot135ProgressionGameMapPopup> CreateMapPopupAsync(List<ProgressiveState> progressiveStates, GameSelected status)
        {
            // Index 1 holds the larger bonus track and index 0 the free-spin track; at least two
            // states are required.
            var bonus = progressiveStates[1];
            var fs = progressiveStates[0];
            // Integer division gives the number of completed free-spin segments minus one.
            // Example: bonus progress 70, free-spin progress 10, free-spin size 20 gives (70 - 10)
            // / 20 - 1 = 2.
            var fsProgresss = (bonus.currentProgress - fs.currentProgress) / fs.progressiveSize - 1;

            // A negative value, for example equal progresses giving 0 / 20 - 1 = -1, selects the
            // last point: with sizes 100 and 20 that is 100 / 20 - 1 = 4.
            if (fsProgresss < 0)
            {
                fsProgresss = bonus.progressiveSize / fs.progressiveSize - 1;
            }

            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot135ProgressionGameMapPopup>(MachineEnvironment.CancellationTokenSource.Token);
            popup.SetProgress(fsProgresss, status.TotalWin);
            return popup;
        }

        private void ProcessResult(GameSelected gameSelected)
        {
            // Edits the scatter state's current response in place and clears its scatter flags, so
            // the same scatter is not shown again.
            var spinResponse = _stateMachine.GetScatter().CurrentResponse;

            spinResponse.ScatterType = null;
            spinResponse.IsScatter = false;

            switch (gameSelected.Type)
            {
                // A bonus selection marks the response as a bonus with the first scatter info's id
                // and starts the state machine with it; a free-spin selection only stores the
                // total win.
                case FeaturedType.Bonus:
                    spinResponse.IsBonus = true;
                    spinResponse.BonusNumber = gameSelected.ScatterInfos[0].Id;
                    _stateMachine.DoStart(spinResponse);
                    break;
                case FeaturedType.FreeSpin:
                    spinResponse.WinAmount = gameSelected.TotalWin;
                    break;
            }
        }

        public void UnloadBonus()
        {
        }
    }
}
