/*
 * Adds a second way to open this slot's start popup: clicking the "btn_jackpot" button in the slot
 * scene. The button is looked up when the scene loads, hooked in Subscribe and unhooked in
 * Unsubscribe. Each click sends the popup-opened and popup-closed events around the popup.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Components;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using System;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238StartSlotPopupComponent : StartSlotPopupComponent
    {
        private AbstractButtonNode _infoButton;

        public Slot238StartSlotPopupComponent() : base("anim") { }

        public override void Subscribe()
        {
            base.Subscribe();
			// The button is used without a null check, so OnGameSceneLoaded must have found it
			// before Subscribe runs.
			_infoButton.Clicked += ShowPopupOnInfoButtonClicked;
        }

        public override void Unsubscribe()
        {
            if (_infoButton != null)
            {
				_infoButton.Clicked -= ShowPopupOnInfoButtonClicked;
            }

            base.Unsubscribe();
        }

		public override void OnGameSceneLoaded(ContainerNode scene)
		{
			base.OnGameSceneLoaded(scene);
			_infoButton = MachineEnvironment.SlotScene.BfSearch<AbstractButtonNode>("btn_jackpot");
		}

		/// <summary>
		/// This is async void, so PopupIsClosed is sent only once the "show" popup task completes,
		/// and callers of the click handler do not wait for it.
		/// </summary>
		private async void ShowPopupOnInfoButtonClicked()
		{
			MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();
			await ShowPopup(false, "show");
			MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>();
		}

		public override void Dispose()
        {
            _infoButton?.Dispose();
            base.Dispose();
        }
    }
}
