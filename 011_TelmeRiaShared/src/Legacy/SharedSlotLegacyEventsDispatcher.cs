/*
 * Bridges the shared slot SDK and the spin state provider to legacy event aggregator messages and
 * to the free spin and respin flags on SharedSlotGameStateDataProvider. The constructor hooks
 * MachineInitialized and SpinStateChanged, and the SDK "MACHINE" topics for restored features and
 * closed popups are subscribed only once MachineInitialized fires. Both SDK handlers deserialize
 * the JSON payload into ReelsFeatureDto and route by its type. Each route sets the state flag
 * before sending the matching message. Dispose detaches the two handlers the constructor attached.
 */
using System;
using TelmeRia.Core.EventArgs;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using TelmeRia.Slot.Events;
using Newtonsoft.Json;
using Slots.Common;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Shared.SharedSlot.Environment.Legacy
{
	public class SharedSlotLegacyEventsDispatcher : IAutoActivateService, IDisposable
	{
		private readonly SharedSlotSpinStateProvider _spinStateProvider;
		private readonly SharedSlotGameStateDataProvider _slotGameStateDataProvider;
		private readonly IEventAggregator _eventAggregator;
		private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;

		public SharedSlotLegacyEventsDispatcher(SharedSlotSpinStateProvider spinStateProvider,
			IEventAggregator eventAggregator, SharedSlotSdkWrapper sharedSlotSdkWrapper,
			SharedSlotGameStateDataProvider slotGameStateDataProvider)
		{
			_spinStateProvider = spinStateProvider;
			_eventAggregator = eventAggregator;
			_sharedSlotSdkWrapper = sharedSlotSdkWrapper;
			_slotGameStateDataProvider = slotGameStateDataProvider;

			_sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
			_spinStateProvider.SpinStateChanged += OnSpinStateChanged;
		}

		private void OnMachineInitialized()
		{
			_sharedSlotSdkWrapper.Subscribe("MACHINE", "REELS_FEATURE_RESTORED", OnFeatureRestored);
			_sharedSlotSdkWrapper.Subscribe("MACHINE", "POPUP_CLOSED", OnPopupClosed);
		}

		private void OnPopupClosed(string jsonData)
		{
			var feature = JsonConvert.DeserializeObject<ReelsFeatureDto>(jsonData);

			// Only these four type strings act; any other popup type is ignored and leaves both
			// flags unchanged.
			switch (feature.Type)
			{
				case "FREE_SPIN_STARTED":
					OnFreeSpinsStarted();
					break;
				case "FREE_SPINS_FINISHED":
					OnFreeSpinsEnded();
					break;
				case "RESPIN_STARTED":
					OnReSpinsStarted();
					break;
				case "RESPIN_FINISH":
					OnReSpinsEnded();
					break;
			}
		}

		private void OnFeatureRestored(string jsonData)
		{
			var feature = JsonConvert.DeserializeObject<ReelsFeatureDto>(jsonData);

			// The two checks are independent, so a restored feature that reports both kinds sets
			// both flags, with free spins recovery handled first.
			if (feature.IsFreeSpins())
			{
				OnFreeSpinsRecovery();
			}
			
			if (feature.IsRespins())
			{
				OnReSpinsRecovery();
			}
		}

		private void OnFreeSpinsRecovery()
		{
			_slotGameStateDataProvider.IsFreeSpins = true;
			// Recovery is sent with zero for every constructor argument, as Started is below with
			// its four.
			_eventAggregator.SendMessageAsync(new Recovery(0, 0, 0, 0, 0));
		}
		
		private void OnFreeSpinsStarted()
		{
			_slotGameStateDataProvider.IsFreeSpins = true;
			_eventAggregator.SendMessageAsync(new Started(0, 0, 0, 0));
		}

		private void OnFreeSpinsEnded()
		{
			_slotGameStateDataProvider.IsFreeSpins = false;
			_eventAggregator.SendMessageAsync(new Ended());
		}

		private void OnReSpinsRecovery()
		{
			// Respin recovery only restores the flag; unlike the other feature handlers it sends
			// no aggregator message.
			_slotGameStateDataProvider.IsReSpins = true;
		}

		private void OnReSpinsStarted()
		{
			_slotGameStateDataProvider.IsReSpins = true;
			_eventAggregator.SendMessageAsync(new RespinEvents.Start());
		}

		private void OnReSpinsEnded()
		{
			_slotGameStateDataProvider.IsReSpins = false;
			_eventAggregator.SendMessageAsync(new RespinEvents.End());
		}

		private void OnSpinStateChanged(SharedSlotSpinState state)
		{
			switch (state)
			{
				case SharedSlotSpinState.SpinStarted:
					// SpinPressed goes through the synchronous SendMessage, while reels stop and
					// the feature messages use SendMessageAsync.
					_eventAggregator.SendMessage(new FooterEvents.SpinPressed());
					break;
				
				case SharedSlotSpinState.SpinReelsStopped:
					_eventAggregator.SendMessageAsync(new ReelsEvents.Stop());
					break;
			}
		}

		public void Dispose()
		{
			_spinStateProvider.SpinStateChanged -= OnSpinStateChanged;
			_sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
		}
	}
}
