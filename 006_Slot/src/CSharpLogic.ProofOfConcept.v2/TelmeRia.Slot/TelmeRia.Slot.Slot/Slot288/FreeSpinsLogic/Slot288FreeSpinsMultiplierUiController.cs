/*
 * Controls the free spins multiplier widget in the slot scene: its state events, its text, and a
 * highlight animation that plays with each text change. All nodes are found lazily by id. The text
 * and highlight nodes are searched inside the widget node, so the widget is resolved first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;

[UsedImplicitly]
public class Slot288FreeSpinsMultiplierUiController
{
	private readonly Lazy<ControlNode> _freeSpinsMultiplier;
	private readonly Lazy<AbstractTextRendererNode> _freeSpinsMultiplierText;
	private readonly Lazy<ControlNode> _freeSpinsMultiplierAnimHolder;
	private readonly IFramePulse _framePulse;

	public Slot288FreeSpinsMultiplierUiController(
		ISlotSceneProvider sceneProvider,
		IFramePulse framePulse)
	{
		_framePulse = framePulse;
		_freeSpinsMultiplier = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("fs_multi"));
		_freeSpinsMultiplierText = new Lazy<AbstractTextRendererNode>(() => _freeSpinsMultiplier.Value.FindById<AbstractTextRendererNode>("fs_multi_txt"));
		_freeSpinsMultiplierAnimHolder = new Lazy<ControlNode>(() => _freeSpinsMultiplier.Value.FindById<ControlNode>("fs_multi_highlight"));
	}

	public void Default()
	{
		_freeSpinsMultiplier.Value.PostStateMachineEvent("default");
	}

	public Task AppearAsync(CancellationToken token)
	{
		// The text is blanked before the appear animation, so an old value is not shown while it
		// plays.
		SetText("");
		return _freeSpinsMultiplier.Value.PostStateMachineEventAsync("appear", token);
	}

	public void On()
	{
		_freeSpinsMultiplier.Value.PostStateMachineEvent("on");
	}

	public Task HideAsync(CancellationToken token)
	{
		return _freeSpinsMultiplier.Value.PostStateMachineEventAsync("hide", token);
	}

	/// <summary>
	/// Sets the text and starts the highlight, then waits the duration of the "anim" action on the
	/// frame timer before posting "default". The posted events themselves are not awaited.
	/// </summary>
	public async Task SetTextAsync(string text, CancellationToken token)
	{
		SetText(text);
		_freeSpinsMultiplierAnimHolder.Value.PostStateMachineEventAsync("anim", token);
		// The millisecond duration is cast to int, which drops any fraction.
		await GameTimer.Wait((int)_freeSpinsMultiplierAnimHolder.Value.GetStateMachineAction("anim").DurationInMilliseconds, _framePulse, token);
		_freeSpinsMultiplierAnimHolder.Value.PostStateMachineEventAsync("default", token);
	}

	public void SetText(string text)
	{
		_freeSpinsMultiplierText.Value.TextRenderer.Text = text;
	}
}
