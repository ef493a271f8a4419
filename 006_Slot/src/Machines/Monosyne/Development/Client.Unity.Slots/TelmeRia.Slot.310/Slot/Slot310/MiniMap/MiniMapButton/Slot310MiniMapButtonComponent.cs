/*
 * Keeps the mini-map button's state in line with game events by listening on the event aggregator.
 * The button is disabled when the mini-map popup opens or the reels accelerate, and enabled again
 * when the popup closes; the button itself is driven through Slot310MiniMapButtonController.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.MiniMap.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.MiniMapButton
{
    public class Slot310MiniMapButtonComponent: SlotComponent, IListener<MiniMapEvents.PopupIsOpened>,
        IListener<MiniMapEvents.PopupIsClosed>, IListener<ReelsEvents.Accelerate>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot310MiniMapButtonController _miniMapButtonController;

        public Slot310MiniMapButtonComponent(IEventAggregator eventAggregator, 
            Slot310MiniMapButtonController miniMapButtonController)
        {
            _eventAggregator = eventAggregator;
            _miniMapButtonController = miniMapButtonController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            
            // Registered only after base initialization; until then no open, close or accelerate
            // events reach this component.
            _eventAggregator.AddListener(this);
        }

        public void Handle(MiniMapEvents.PopupIsClosed message)
        {
            _miniMapButtonController.Enable();
        }

        public void Handle(MiniMapEvents.PopupIsOpened message)
        {
            _miniMapButtonController.Disable();
        }

        public override void Dispose()
        {
            // Removed before base disposal so no event arrives at a component being disposed.
            _eventAggregator.RemoveListener(this);
            
            base.Dispose();
        }

        /// <summary>
        /// Within this component only PopupIsClosed enables the button again, so after an
        /// acceleration it stays disabled until a popup closes.
        /// </summary>
        public void Handle(ReelsEvents.Accelerate message)
        {
            _miniMapButtonController.Disable();
        }
    }
}
