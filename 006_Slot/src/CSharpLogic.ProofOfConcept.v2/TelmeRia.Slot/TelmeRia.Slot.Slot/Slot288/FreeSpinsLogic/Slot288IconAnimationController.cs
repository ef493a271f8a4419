/*
 * Starts a named animation on the stopped reel entity at a given reel and line. The returned task
 * comes from the reel engine's animation call.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using JetBrains.Annotations;
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;

[UsedImplicitly]
public class Slot288IconAnimationController
{
	private readonly IReelEngine _reelEngine;

	public Slot288IconAnimationController(IReelEngine reelEngine)
	{
		_reelEngine = reelEngine;
	}

	public Task PlayAsync(IconIndex iconIndex, string animationName, CancellationToken token)
	{
		var entity = _reelEngine.GetStopedEntity(iconIndex.Reel, iconIndex.Line);
		return _reelEngine.StartAnimationAsync(entity, animationName, token);
	}
}
