/*
 * Runs one slot action as an async worker: each DoWorkAsync call asks the provider for a fresh
 * action, starts it on the frame pulse and wraps the resulting task with the token through
 * WithCancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Ext;
namespace TelmeRia.Slot.Slot.Slot311.Actions
{
	public class Slot311AnimationWorker : IWorker
	{
		private readonly ISlotActionProvider _actionProvider;

		private readonly IFramePulse _framePulse;

		public Slot311AnimationWorker(ISlotActionProvider actionProvider, IFramePulse framePulse)
		{
			_actionProvider = actionProvider;
			_framePulse = framePulse;
		}

		public Task DoWorkAsync(CancellationToken token)
		{
			return _framePulse.StartActionSafeAsync(_actionProvider.GetAction(), token).WithCancellation(token);
		}
	}
}
