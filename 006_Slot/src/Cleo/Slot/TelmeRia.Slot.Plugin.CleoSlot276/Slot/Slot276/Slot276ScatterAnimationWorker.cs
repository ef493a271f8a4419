/*
 * On each run, takes a new action from the action provider and plays it on the frame pulse. The
 * returned task is bound to the given cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot276
{
	internal class Slot276ScatterAnimationWorker : IWorker
	{
		private readonly ISlotActionProvider _actionProvider;
		private readonly IFramePulse _framePulse;
		
		
		public Slot276ScatterAnimationWorker(ISlotActionProvider actionProvider, IFramePulse framePulse)
		{
			_actionProvider = actionProvider;
			_framePulse = framePulse;
		}

		public Task DoWorkAsync(CancellationToken token)
		{
			var action = _actionProvider.GetAction();
			// The token goes both to the start call and to the WithCancellation wrapper around the
			// resulting task.
			return _framePulse.StartActionSafeAsync(action, token).WithCancellation(token);
		}
	}
}
