/*
 * Stops the free-spins background music when it runs, unless the "IsEndSuperFreeSpinsCurrentRound"
 * condition holds, in which case the music keeps playing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot379.Sounds.Workers
{
	public class Slot379FreeSpinsBackgroundMusicWorker : IWorker
	{
		private readonly Lazy<SoundPlayerNode> _bgSound;

		private readonly ICondition _isSuperFreeSpinsEndRound;

		public Slot379FreeSpinsBackgroundMusicWorker(ISlotSceneProvider slotSceneProvider, IConditionProvider conditionProvider)
		{
			// Lazy puts off the scene lookup until the first stop, so the sound scene need not be
			// ready at construction; after that the found node is reused.
			_bgSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>("free_spins_bg").ExtractSound());
			// Resolved once in the constructor but checked afresh on each DoWorkAsync.
			_isSuperFreeSpinsEndRound = conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsCurrentRound");
		}

		public Task DoWorkAsync(CancellationToken token)
		{
			if (!_isSuperFreeSpinsEndRound.IsSatisfied())
			{
				_bgSound.Value.Stop();
			}
			return Task.CompletedTask;
		}
	}
}
