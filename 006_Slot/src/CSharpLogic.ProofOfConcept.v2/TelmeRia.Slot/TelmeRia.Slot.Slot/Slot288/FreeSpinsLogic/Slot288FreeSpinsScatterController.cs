/*
 * Plays the scatter icons' "anim" animation with a sound, then changes those reel cells in the
 * reel engine. Positions come from the scatter win lines, are mapped to reel cells through the
 * current view reels, and after all animations finish are sent to the engine together with the
 * configured scatter id.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;

[UsedImplicitly]
public class Slot288FreeSpinsScatterController
{
	private readonly IResponseProvider<SpinResponse> _responseProvider;
	private readonly Slot288IconAnimationController _iconAnimationController;
	private readonly Slot288ScatterPositionProvider _scatterPositionProvider;
	private readonly IReelEngine _reelEngine;
	private Lazy<SoundPlayerNode> _iconSound;
	private readonly int _scatterId;

	public Slot288FreeSpinsScatterController(
		IResponseProvider<SpinResponse> responseProvider,
		Slot288IconAnimationController iconAnimationController,
		Slot288ScatterPositionProvider scatterPositionProvider,
		ISlotSceneProvider sceneProvider,
		IReelEngine reelEngine,
		int scatterId)
	{
		_responseProvider = responseProvider;
		_iconAnimationController = iconAnimationController;
		_scatterPositionProvider = scatterPositionProvider;
		_reelEngine = reelEngine;
		_scatterId = scatterId;
		// The sound node is looked up in the sound scene on first use.
		_iconSound = new Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(sceneProvider.SoundScene.FindById<ControlNode>("icon_56")));
	}

	public async Task ScatterAnimationProcessAsync(CancellationToken token)
	{
		var iconPositions = _scatterPositionProvider.GetScatterPositions().ToList();
		// This is a lazy query, so the animations start only when Task.WhenAll enumerates it,
		// right after the sound is played.
		var iconAnims = iconPositions.Select(i => _iconAnimationController.PlayAsync(_responseProvider.Current.ViewReels.GetIndex(i), "anim", token));
		_iconSound.Value.Play();
		await Task.WhenAll(iconAnims);
		// Runs only after every animation has finished, and each position is paired with
		// _scatterId through GetReplacedIconIndex.
		_reelEngine.SetIconsId(iconPositions.Select(iconPos =>
			_responseProvider.Current.ViewReels.GetReplacedIconIndex(iconPos, _scatterId)));
	}
}
