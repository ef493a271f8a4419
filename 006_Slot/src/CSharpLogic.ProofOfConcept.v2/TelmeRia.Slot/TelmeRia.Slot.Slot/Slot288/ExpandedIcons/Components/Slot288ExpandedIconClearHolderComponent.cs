/*
 * Clears expanded icons from the reels whenever the game enters the make-request state or the
 * begin-re-spins state. On each entry it first makes the reel icons hidden under expanded icons
 * visible again, then removes the expanded icon nodes from the scene. Subscribe and Unsubscribe
 * attach and detach the same handler on both states.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Components;

public class Slot288ExpandedIconClearHolderComponent : SlotComponent
{
	private readonly Slot288ExpandedIconHolder _expandedIconHolder;
	private readonly Slot288IconsAppearingController _iconsAppearingController;
	private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

	public Slot288ExpandedIconClearHolderComponent(
		Slot288ExpandedIconHolder expandedIconHolder,
		Slot288IconsAppearingController iconsAppearingController,
		IGameStateMachine<SpinResponse> gameStateMachine)
	{
		_expandedIconHolder = expandedIconHolder;
		_iconsAppearingController = iconsAppearingController;
		_gameStateMachine = gameStateMachine;
	}

	public override void Subscribe()
	{
		base.Subscribe();
		// Both states get the same handler, so expanded icons from the last result are removed
		// before a new spin request and before re-spins begin.
		_gameStateMachine.GetMakeRequest().Entering += ClearIcons;
		_gameStateMachine.GetBeginReSpins().Entering += ClearIcons;
	}

	public override void Unsubscribe()
	{
		_gameStateMachine.GetMakeRequest().Entering -= ClearIcons;
		_gameStateMachine.GetBeginReSpins().Entering -= ClearIcons;
		base.Unsubscribe();
	}

	/// <summary>
	/// Visibility is restored through the appearing controller's own list, so this step does not
	/// depend on the holder still having its icons.
	/// </summary>
	private void ClearIcons()
	{
		_iconsAppearingController.ShowIconsUnderExpanded();
		_expandedIconHolder.ClearIcons();
	}
}
