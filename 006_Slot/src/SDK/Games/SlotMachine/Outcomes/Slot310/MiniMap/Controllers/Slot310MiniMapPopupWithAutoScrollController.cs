/*
 * Shows the same mini-map as its base class, but scrolls it automatically instead of waiting for
 * the player. After the popup raises its opened event and 500 ms pass, the map animates from the
 * start offset to zero and back. The shared token source ties the paths together: the modal task
 * ending cancels it, and a finished scroll cancels it too. Either way, the finally block closes
 * the popup and completes with Unit.Nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using TelmeRia.Slot.Slot.Slot310.MiniMap.Factory;
using TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Controllers
{
    public class Slot310MiniMapPopupWithAutoScrollController : Slot310MiniMapPopupController
    {
        private readonly IFramePulse _framePulse;

        /// <summary>
        /// Recreated on every OnStart before the handler is attached, so OnOpenedPopup always has a
        /// source to finish.
        /// </summary>
        private TaskCompletionSource _openedPopupTaskCompletion;

        public Slot310MiniMapPopupWithAutoScrollController(
            Game game, 
            IFramePulse framePulse,
            Slot310MiniMapItemFactory itemFactory,
            ISlotUiControlFactory controlFactory, 
            IEventAggregator eventAggregator, 
            IStageHolder stageHolder,
            Slot310TileMapConfig tileMapConfig,
            TileMapModel mapModel)
            : base(
                game, 
                itemFactory, 
                controlFactory, 
                stageHolder,
                tileMapConfig,
                mapModel)
        {
            _framePulse = framePulse;
        }

        protected override async void OnStart()
        {
            if (Popup == null)
            {
                return;
            }
            
            try
            {
                _openedPopupTaskCompletion = new TaskCompletionSource();
                Popup.OnOpened += OnOpenedPopup;
                var token = CancellationTokenSource.Token;
                var startPosition = GetStartPosition(Popup.MapHoledPosition);
                // The scroll time in milliseconds is the start offset divided by AutoScrollSpeed.
                // For example, Y -150 at speed 0.5 gives 300 ms, and a character already in view
                // gives Y 0 and duration 0.
                var duration = (int)Math.Abs(startPosition.Y / MiniMapScrollData.AutoScrollSpeed);
                // The start position is enabled only while the character is on row 0, and only
                // until the 500 ms pause ends.
                if (MapModel.CurrentPosition.Row == 0)
                {
                    Popup.EnableStartPosition(true);
                }

                // The continuation runs on any outcome of the modal show and cancels the shared
                // source, which stops the pause and the scroll.
                var showTask = StageHolder.CurrentStage.Screen
                    .ShowModalPopupV3Async(Popup, token)
                    .ContinueWith(t =>
                    {
                        CancellationTokenSource.Cancel();
                    }, TaskContinuationOptions.ExecuteSynchronously);
                
                await _openedPopupTaskCompletion.Task;
                await GameTimer.Wait(500, null, token);
                Popup.EnableStartPosition(false);
            
                // ScrollAsync swallows its own cancellation, so only the show task can throw here.
                // The finally block's Close lets a still-open popup end.
                await Task.WhenAll(showTask, ScrollAsync(startPosition, Vector2D.Zero, duration, token));
            }
            catch (OperationCanceledException)
            {
                // Detaches the handler in case the popup was never opened before cancellation.
                Popup.OnOpened -= OnOpenedPopup;
            }
            finally
            {
                Popup.Close();
                Complete(Unit.Nothing);
            }
        }

        /// <summary>
        /// Detaches itself so it runs once. If the source was already canceled, SetCanceled makes
        /// the awaiting OnStart throw into its catch block.
        /// </summary>
        private void OnOpenedPopup()
        {
            Popup.OnOpened -= OnOpenedPopup;
            if (CancellationTokenSource.Token.IsCancellationRequested)
            {
                _openedPopupTaskCompletion.SetCanceled();
                return;
            }
            _openedPopupTaskCompletion.SetResult();
        }

        /// <summary>
        /// Runs up and then down, each for the same duration, then cancels the shared source to end
        /// the show. A cancellation during the scroll is swallowed.
        /// </summary>
        private async Task ScrollAsync(Vector2D startPosition, Vector2D endPosition, int duration, CancellationToken token)
        {
            try
            {
                await ScrollUpAsync(startPosition, endPosition, duration, token);
                await ScrollDownAsync(startPosition, endPosition, duration, token);
                CancellationTokenSource.Cancel();
            }
            catch (OperationCanceledException) {}
        }
        
        /// <summary>
        /// Interpolates the holder linearly from the start offset to Vector2D.Zero, so X also moves
        /// to 0. Each frame value goes through SetMiniMapPosition, which moves the map and the
        /// scrollbar.
        /// </summary>
        private Task ScrollUpAsync(Vector2D startPosition, Vector2D endPosition, int duration, CancellationToken token)
        {
            var action = new InterpolateIntervalAction<Vector2D>
            {
                StartValue = startPosition,
                EndValue = endPosition,
                DurationInMilliseconds = duration,
                InterpolateFunction = Vector2D.LinearInterpolationDelegate
            };

            action.ValueChange += SetMiniMapPosition;
            
#pragma warning disable CS0618
            return _framePulse.StartActionAsync(action, token)
#pragma warning restore CS0618
                              .WithCancellation(token);
        }
        
        /// <summary>
        /// Uses the same interpolation as ScrollUpAsync with the endpoints swapped, so the map
        /// returns to the start offset over the same duration.
        /// </summary>
        private Task ScrollDownAsync(Vector2D startPosition, Vector2D endPosition, int duration, CancellationToken token)
        {
            var action = new InterpolateIntervalAction<Vector2D>
            {
                StartValue = endPosition,
                EndValue = startPosition,
                DurationInMilliseconds = duration,
                InterpolateFunction = Vector2D.LinearInterpolationDelegate
            };
            
            action.ValueChange += SetMiniMapPosition;
            
#pragma warning disable CS0618
            return _framePulse.StartActionAsync(action, token)
#pragma warning restore CS0618
                              .WithCancellation(token);
        }
    }
}
