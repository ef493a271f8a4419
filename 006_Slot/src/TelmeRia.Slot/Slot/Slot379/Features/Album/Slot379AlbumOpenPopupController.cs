/*
 * Opens the album from its button, but only while the feature is enabled. It detaches the button
 * handler, runs one album session through ISlot379AlbumController, then refreshes the button's
 * watermark count and attaches the handler again. Because the handler is detached first, repeated
 * clicks during a session do not start a second popup. Any exception from the session,
 * cancellation included, is swallowed here, so callers of ShowAlbumPopupAsync never see an album
 * failure.
 */
namespace TelmeRia.Slot.Slot.Slot379.Features.Album
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Checker;
    using TelmeRia.Slot.Slot.Slot379.Features.Album.Data;
    using Slots.Common.StagesBase;

    public class Slot379AlbumOpenPopupController
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlot379AlbumController _albumPopupController;
        private readonly ISlot379AlbumFeatureStatus _albumFeatureStatus;
        private readonly Slot379AlbumButtonController _albumButtonController;
        private readonly ISlot379AlbumDataProvider _albumDataProvider;

        public Slot379AlbumOpenPopupController(
            IStageHolder stageHolder,
            ISlot379AlbumController albumPopupController,
            ISlot379AlbumFeatureStatus albumFeatureStatus,
            Slot379AlbumButtonController albumButtonController,
            ISlot379AlbumDataProvider albumDataProvider)
        {
            _stageHolder = stageHolder;
            _albumPopupController = albumPopupController;
            _albumFeatureStatus = albumFeatureStatus;
            _albumButtonController = albumButtonController;
            _albumDataProvider = albumDataProvider;
        }
        /// <summary>
        /// Button handler; it is async void, so it uses the current stage's cancellation token and
        /// relies on ShowAlbumPopupAsync catching exceptions from the session.
        /// </summary>
        public async void OnAlbumButtonClicked()
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            await ShowAlbumPopupAsync(token);
        }

        public async Task ShowAlbumPopupAsync(CancellationToken token)
        {
            // With the feature disabled nothing changes, including the button subscription, which
            // is touched only inside the try.
            if (_albumFeatureStatus.IsFeatureEnabled == false)
                return;

            try
            {
                _albumButtonController.OpenAlbumButtonClicked -= OnAlbumButtonClicked;
                await _albumPopupController.ShowAlbumPopupAsync(token);
            }
            catch (OperationCanceledException)
            {
                //do nothing
            }
            catch (Exception)
            {
                //do nothing
            }
            finally
            {
                // Runs after success, cancellation or failure alike, so the button shows the
                // provider's current watermark count and accepts clicks again; within this class
                // this is the only place the handler is attached.
                _albumButtonController.SetWatermarks(_albumDataProvider.WatermarksCount);
                _albumButtonController.OpenAlbumButtonClicked += OnAlbumButtonClicked;
            }
        }
    }
}
