/*
 * Prepares regular re-spins before they run. It sets the counter panel from the current spin
 * response, then plays the action supplied by the slot action provider and returns that action's
 * task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot317.Config;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.RegularReSpins.Processors
{
	public class Slot356ReSpinsPreProcessor : IReSpinsPreProcessor
	{
		public string ReSpinsType { get; }
		private readonly IFramePulse _framePulse;
		private readonly ISlotActionProvider _actionProvider;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly ISlot137RespinCounterPanel _counterPanel;

		public Slot356ReSpinsPreProcessor(string reSpinsType, IFramePulse framePulse, ISlotActionProvider actionProvider,
			IResponseProvider<SpinResponse> responseProvider, ISlot137RespinCounterPanel counterPanel)
		{
			_framePulse = framePulse;
			_actionProvider = actionProvider;
			_responseProvider = responseProvider;
			_counterPanel = counterPanel;
			ReSpinsType = reSpinsType;
		}

		public Task ProcessAsync(CancellationToken token)
		{
			// The panel is set to one less than the response's re-spin count. For example,
			// ReSpinCount 3 shows 2. This happens immediately, before the action starts.
			_counterPanel.ManualUpdate(_responseProvider.Current.ReSpinCount - 1, true);
			return _actionProvider.GetAction().StartActionAsync(_framePulse, token).WithCancellation(token);
		}
	}
}
