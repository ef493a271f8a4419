/*
 * A worker step that synchronously rebuilds the letter progression from the current spin response.
 * Running it again without a reset adds the same ids to the win list a second time.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	public class Slot286ProgressionRecoveryWorker: IWorker
	{
		private readonly Slot286JackpotProgressionController _jackpotProgressionController;
		
		public Slot286ProgressionRecoveryWorker(Slot286JackpotProgressionController jackpotProgressionController)
		{
			_jackpotProgressionController = jackpotProgressionController;
		}

		public Task DoWorkAsync(CancellationToken token)
		{
			_jackpotProgressionController.RecoverProgression();
			return Task.CompletedTask;
		}
	}
}
