/*
 * Handles each regular re-spin. It plays the provided slot action, then updates the bonus reel
 * count, then sends an Update event carrying the current response's win amount.
 */
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Processors
{
	internal class Slot356RegularReSpinsProcessor : IReSpinsProcessor
	{
		public string ReSpinsType { get; }
        
		private readonly IFramePulse _framePulse;
		private readonly IEventAggregator _eventAggregator;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly ISlotActionProvider _actionProvider;
		private readonly Slot317BonusReelController _bonusReelController;

		public Slot356RegularReSpinsProcessor
		(
			string reSpinsType, 
			IFramePulse framePulse,
			IEventAggregator eventAggregator,
			IResponseProvider<SpinResponse> responseProvider,
			ISlotActionProvider actionProvider, 
			Slot317BonusReelController bonusReelController
		)
		{
			ReSpinsType = reSpinsType;
			_framePulse = framePulse;
			_eventAggregator = eventAggregator;
			_responseProvider = responseProvider;
			_actionProvider = actionProvider;
			_bonusReelController = bonusReelController;
		}

		public async Task ProcessAsync(CancellationToken token)
		{
			// The bonus reel count and the Update event wait until the action has finished, so the
			// count is refreshed after the re-spin has played out.
			await _actionProvider.GetAction().StartActionAsync(_framePulse, token).WithCancellation(token);
			_bonusReelController.UpdateCount();
			
			// The win amount is read from the current response when the message is sent. The task
			// returned by SendMessageAsync is not awaited, so ProcessAsync completes as soon as
			// the message is queued.
			_eventAggregator.SendMessageAsync(new Update(_responseProvider.Current.WinAmount));
		}
	}
}
