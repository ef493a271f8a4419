/*
 * Runs the extra-win popup processor whenever an ExtraWinMessagingEvent arrives, under the current
 * stage's cancellation token. It adds itself to the aggregator on Subscribe and removes itself on
 * Unsubscribe, so messages reach it only in between.
 */
using System;
using TelmeRia.Shared.Popups.ExtraWin;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using TelmeRia.Slot.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot159.ExtraWin
{
	public class Slot159ExtraWinShowPopupListenerComponent : SlotComponent,
		IListener<ExtraWinMessagingEvent>
	{
		private readonly IExtraWinPopupProcessor _extraWinPopupProcessor;
		private readonly IEventAggregator _eventAggregator;
		private readonly IStageHolder _stageHolder;
		
		public Slot159ExtraWinShowPopupListenerComponent(
			IExtraWinPopupProcessor extraWinPopupProcessor,
			IEventAggregator eventAggregator,
			IStageHolder stageHolder)
		{
			_extraWinPopupProcessor = extraWinPopupProcessor;
			_eventAggregator = eventAggregator;
			_stageHolder = stageHolder;
		}
		
		public override void Subscribe()
		{
			base.Subscribe();
			_eventAggregator.AddListener(this);
		}

		public override void Unsubscribe()
		{
			_eventAggregator.RemoveListener(this);
			base.Unsubscribe();
		}
		
		public async void Handle(ExtraWinMessagingEvent message)
		{
			try
			{
				// The token is read when the message arrives, which ties the popup to the stage
				// that is current at that moment. If that stage is cancelled, the empty catch ends
				// processing quietly.
				var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
				await _extraWinPopupProcessor.ProcessExtraWinAsync(cancellationToken);
			}
			catch (OperationCanceledException)
			{
			}
		}
	}
}
