/*
 * Drives the scene's album meter button. Its clicks go out as a touch message and then as the
 * OpenAlbumButtonClicked event, and the class also sets the counter text and plays the collect
 * state on the button. Both scene nodes are looked up by id on first use, so the slot scene must
 * be loaded before any member other than the constructor runs. Clicks reach listeners only between
 * SubscribeOpenBookButtonClicked and UnsubscribeOpenBookButtonClicked, and subscribing twice
 * attaches the handler twice.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album
{
    public class Slot379AlbumButtonController
    {
        public event Action OpenAlbumButtonClicked;

        private readonly Lazy<AbstractButtonNode> _albumButton;
        private readonly Lazy<AbstractTextRendererNode> _albumWatermarksCount;
        private readonly IEventAggregator _eventAggregator;

        public Slot379AlbumButtonController(
            ISlotSceneProvider slotSceneProvider,
            IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _albumButton = new Lazy<AbstractButtonNode>(() => slotSceneProvider.SlotScene.FindById<AbstractButtonNode>("gems_meter"));
            _albumWatermarksCount = new Lazy<AbstractTextRendererNode>(() => slotSceneProvider.SlotScene.FindById<AbstractTextRendererNode>("Gems_counter"));
        }

        private void OnBookButtonClicked()
        {
            _eventAggregator.SendMessageAsync<ReelsEvents.Touch>();
            OpenAlbumButtonClicked?.Invoke();
        }

        public void SubscribeOpenBookButtonClicked()
        {
            _albumButton.Value.Clicked += OnBookButtonClicked;
        }

        public void UnsubscribeOpenBookButtonClicked()
        {
            _albumButton.Value.Clicked -= OnBookButtonClicked;
        }

        public async Task CollectWatermarks(int value, CancellationToken token)
        {
            try
            {
                // The counter is set before the collect animation starts, so it shows the new
                // value at once. If the token is cancelled, the method returns quietly instead of
                // throwing.
                SetWatermarks(value);
                await _albumButton.Value.PostStateMachineEventAsync("collect", token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
        }

        public void SetWatermarks(int count)
        {
            _albumWatermarksCount.Value.TextRenderer.Text = count.ToCommaSeparatedString();
        }
    }
}
