/*
 * Handles a re-spins retrigger. It builds a sequence that updates the counter panel to the current
 * response's re-spin count and then waits the configured retrigger delay. It returns that
 * sequence's task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot317.Config;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Processors
{
	internal class Slot356RegularRetriggerReSpinsProcessor : IRetriggerReSpinsProcessor
	{
		public string ReSpinsType { get; }

		private readonly IFramePulse _framePulse;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly Slot317RespinConfig _respinConfig;
		private readonly ISlot137RespinCounterPanel _counterPanel;

		public Slot356RegularRetriggerReSpinsProcessor(string reSpinsType,
			IFramePulse framePulse,
			IResponseProvider<SpinResponse> responseProvider, 
			Slot317RespinConfig respinConfig, 
			ISlot137RespinCounterPanel counterPanel
		)
		{
			_framePulse = framePulse;
			_responseProvider = responseProvider;
			_respinConfig = respinConfig;
			_counterPanel = counterPanel;
			ReSpinsType = reSpinsType;
		}

		/// <summary>
		/// This is not async. The response is read while the sequence is being built, so the count
		/// shown is the one current when ProcessAsync is called.
		/// </summary>
		public Task ProcessAsync(CancellationToken token)
		{
			var sequenceInterval = new SequenceInterval(new AbstractIntervalAction[]
			{
				_counterPanel.GetManualUpdateAction(_responseProvider.Current.ReSpinCount, true),
				new DelayAction((float)_respinConfig.RespinRetriggerDelay)
			});

			return sequenceInterval
				.StartActionAsync(_framePulse, token)
				.WithCancellation(token);
		}
	}
}
