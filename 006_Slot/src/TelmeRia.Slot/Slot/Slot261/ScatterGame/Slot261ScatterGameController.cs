/*
 * Runs one round of the scatter game: PlayAsync builds and shows the selector popup, and each
 * button pick goes through OnButtonSelected to the data provider, whose result the popup then
 * animates. The popup, the linked cancellation source and any request error are fields that both
 * methods share for the length of one PlayAsync call. A failed request cancels the shown popup,
 * and PlayAsync then rethrows that failure instead of the cancellation.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Slot.ScatterGameSelector;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot261.ScatterGame
{
    /// <summary>
    /// The scatter game of slot 261: shows the selector popup, sends the player's pick to the server through the data
    /// provider, lets the popup show what was won, and returns once it is closed.
    /// </summary>
    public class Slot261ScatterGameController
    {
        private readonly ISlotUiControlFactory _factory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot261ScatterGameDataProvider _dataProvider;
        private readonly Slot261ScatterGameConfig _config;

        private ScatterGameSelectorPopup _popup;
        private CancellationToken _token;
        private CancellationTokenSource _cts;
        /// <summary>
        /// Set by OnButtonSelected when the request fails; PlayAsync turns the cancellation this
        /// causes back into this exception.
        /// </summary>
        private Exception _error;

        public Slot261ScatterGameController(
            ISlotUiControlFactory factory,
            IStageHolder stageHolder,
            Slot261ScatterGameDataProvider dataProvider,
            Slot261ScatterGameConfig config)
        {
            _factory = factory;
            _stageHolder = stageHolder;
            _dataProvider = dataProvider;
            _config = config;
        }

        public async Task PlayAsync(CancellationToken token)
        {
            _token = token;
            _error = null;
            // Linked to the caller's token, so the popup closes on outer cancellation and can also
            // be closed from OnButtonSelected on error.
            _cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            _popup = _factory.CreateAndInitialize<ScatterGameSelectorPopup>();
            _popup.Configure(new ScatterPopupConfigurationDto { ButtonCount = _config.ButtonCount });
            _popup.ButtonSelected += OnButtonSelected;

            try
            {
                await _stageHolder.CurrentStage.Screen.ShowPopupV3Async(_popup, _cts.Token);
            }
            catch (OperationCanceledException) when (_error != null)
            {
                // Rethrows the stored failure with its original stack; a cancellation with no
                // stored error comes from the caller's token and propagates as is.
                ExceptionDispatchInfo.Capture(_error).Throw();
            }
            finally
            {
                _popup.ButtonSelected -= OnButtonSelected;
                _popup = null;
                _cts.Dispose();
                _cts = null;
            }
        }

        private async void OnButtonSelected(int selectedId)
        {
            // Captured before awaiting, so the result and any error go to the round in which the
            // button was pressed, even if PlayAsync has since finished and reset the fields.
            var popup = _popup;
            var cts = _cts;
            try
            {
                var gameSelected = await _dataProvider.GetDataAsync(selectedId, _token);
                popup.ShowFinalAnimation(gameSelected);
            }
            catch (OperationCanceledException) when (_token.IsCancellationRequested)
            {
            }
            catch (Exception e)
            {
                // Only the round still in progress is cancelled; an error that arrives after its
                // popup closed is dropped.
                if (cts != null && _cts == cts)
                {
                    _error = e;
                    cts.Cancel();
                }
            }
        }
    }
}
