/*
 * Finds coin placeholders ("fly targets") in the dimmed top slot backgrounds bg_1, bg_2… and hands
 * out the unfilled ones in order, then falls back to a default target. It also keeps the "more to
 * unlock" counter text. CollectFlyTargets must run before InitFreeFlyTargets and the queries,
 * since the lists are empty until then. The queries index backgrounds 0 and 1, so they need at
 * least two.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
public class Slot119FlyTargetProvider
{
	private const string FsInstructionName = "fs_instructions";
	private const string DefaultCoinsSlotName = "coins_21";
	private const string DefaultFlyTargetName = "coins_placeholder";
	private const string CoinsCounterName = "coins_counter";
	
	private const string BgTemplate = "bg_{0}";
	private const string CoinsPlaceholderTemplate = "coins_placeholder_{0}";

	private const int FirstDisabledSlotIndex = 0;
	private const int SecondDisabledSlotIndex = 1;
	
	private readonly ContainerNode _scene;
	private readonly ControlNode _defaultCoinsSlot;
	private readonly AbstractNode _defaultFlyTarget;
	private readonly AbstractTextRendererNode _moreToUnlockText;
	protected readonly Slot119ProgressiveStateHelper ProgressiveStateHelper;

	/// <summary>
	/// Outer index is the background (bg_1 at 0); inner lists are in coin-slot order.
	/// </summary>
	private readonly List<List<Slot119FlyTarget>> _allFlyTargets = new List<List<Slot119FlyTarget>>();
	/// <summary>
	/// Parallel to _allFlyTargets; holds the targets not yet filled for the current progress.
	/// </summary>
	private readonly List<Queue<Slot119FlyTarget>> _freeFlyTargets = new List<Queue<Slot119FlyTarget>>();
	/// <summary>
	/// After InitFreeFlyTargets this holds progressiveSize minus every collected target, which is
	/// the number of progress steps beyond the slot targets.
	/// </summary>
	private int _lastProgressSize;
	/// <summary>
	/// Starting value for the Progress numbers given to default targets; each fallback decrements
	/// it.
	/// </summary>
	private int _lastProgressValue;

	public Slot119FlyTargetProvider(ContainerNode scene, Slot119ProgressiveStateHelper progressiveStateHelper)
	{
		_scene = scene;
		ProgressiveStateHelper = progressiveStateHelper;
		
		var fsInstructionHolder = scene.FindById<AbstractNode>(FsInstructionName);
		_defaultCoinsSlot = fsInstructionHolder.FindById<ControlNode>(DefaultCoinsSlotName);
		_defaultFlyTarget = fsInstructionHolder.FindById<AbstractNode>(DefaultFlyTargetName);
		
		_moreToUnlockText = scene.FindById<AbstractNode>(CoinsCounterName).FindById<AbstractTextRendererNode>("txt");
	}

	public void CollectFlyTargets()
	{
		var holder = _scene.FindById<AbstractNode>("dimmed_top_slot");
		// Numbering starts at 1, and the scan stops at the first missing bg, so later backgrounds
		// after a gap are ignored.
		var index = 1;
		while (true)
		{
			var bg = holder.FindById<AbstractNode>(string.Format(BgTemplate, index++));
			if (bg == null)
			{
				break;
			}

			_allFlyTargets.Add(GetTargets(bg, "coins_{0}", CoinsPlaceholderTemplate));
			_freeFlyTargets.Add(new Queue<Slot119FlyTarget>());
		}
	}

	protected virtual List<Slot119FlyTarget> GetTargets(AbstractNode holder, string template1, string template2)
	{
		var target = new List<Slot119FlyTarget>();
		// Each target's Progress is its 1-based position inside its own background.
		var i = 1;
		while (true)
		{
			var coinSlot = holder.FindById<ControlNode>(string.Format(template1, i));
			var flyTarget = holder.FindById<AbstractNode>(string.Format(template2, i));
			// A pair counts only if both the coin slot and the placeholder exist.
			if (coinSlot == null || flyTarget == null)
			{
				break;
			}

			target.Add(new Slot119FlyTarget {Progress = i, CoinsSlot = coinSlot, FlyObjectTarget = flyTarget});
			i++;
		}

		return target;
	}

	public virtual void InitFreeFlyTargets(SpinResponse current)
	{
		_freeFlyTargets.ForEach(x => x.Clear());
		var progressiveState = ProgressiveStateHelper.GetProgressiveState(current);
		_lastProgressSize = progressiveState.progressiveSize;
		var currentProgress = 0;
		for (var i = 0; i < _allFlyTargets.Count; i++)
		{
			for (var j = 0; j < _allFlyTargets[i].Count; j++, currentProgress++)
			{
				// currentProgress counts targets across all backgrounds. With two backgrounds of 3
				// and a current progress of 4, counters 0–2 (bg_1) are filled, and bg_2 queues
				// targets 4 and 5.
				if (currentProgress >= progressiveState.currentProgress)
				{
					_freeFlyTargets[i].Enqueue(_allFlyTargets[i][j]);
				}
			}

			_lastProgressSize -= _allFlyTargets[i].Count;
		}

		_lastProgressValue = _lastProgressSize;
		// This handles progress that is already past all slot targets. For example, with a size of
		// 10 and 6 targets, _lastProgressSize is 4; a current progress of 8 exceeds 6, so the
		// value becomes 4 − (8 − 6) = 2.
		if (progressiveState.currentProgress > progressiveState.progressiveSize - _lastProgressSize)
		{
			_lastProgressValue = _lastProgressSize - 
			                     (progressiveState.currentProgress - 
			                      (progressiveState.progressiveSize - _lastProgressSize));
		}

		// Every target is set to filled first, then the free ones are set back to "hole".
		// Reversing the order would show every target as filled.
		InitFlyTargetState(_allFlyTargets, "hole_with_coins");
		InitFlyTargetState(_freeFlyTargets, "hole");
	}

	protected virtual void InitFlyTargetState(IEnumerable<IEnumerable<Slot119FlyTarget>> targets, string state)
	{
		targets.ForEach(x => x.ForEach(y => { y.CoinsSlot.PostStateMachineEvent(state); }));
	}

	/// <summary>
	/// A background counts as opened once its free queue is empty.
	/// </summary>
	public bool IsFirstSlotOpened()
	{
		return _freeFlyTargets[FirstDisabledSlotIndex].Count == 0;
	}

	public bool IsSecondSlotOpened()
	{
		return _freeFlyTargets[SecondDisabledSlotIndex].Count == 0;
	}

	public Slot119FlyTarget GetNextFlyTarget()
	{
		if (_freeFlyTargets[FirstDisabledSlotIndex].Count > 0)
		{
			return _freeFlyTargets[FirstDisabledSlotIndex].Dequeue();
		}

		if (_freeFlyTargets[SecondDisabledSlotIndex].Count > 0)
		{
			return _freeFlyTargets[SecondDisabledSlotIndex].Dequeue();
		}

		// This runs once both queues are empty. Progress is decremented before use, so a value of
		// 2 yields targets numbered 1, then 0.
		return new Slot119FlyTarget
		{
			Progress = --_lastProgressValue,
			CoinsSlot = _defaultCoinsSlot,
			FlyObjectTarget = _defaultFlyTarget
		};
	}

	/// <summary>
	/// Uses the first background's remaining count while any remain, otherwise the second's.
	/// </summary>
	public virtual int GetCurrentMoreToUnlockCount()
	{
		return _freeFlyTargets[FirstDisabledSlotIndex].Count > 0
			? _freeFlyTargets[FirstDisabledSlotIndex].Count
			: _freeFlyTargets[SecondDisabledSlotIndex].Count;
	}

	/// <summary>
	/// Returns the first background's full size until it opens, then the second's.
	/// </summary>
	public virtual int GetInitialMoreToUnlockCount()
	{
		return !IsFirstSlotOpened()
			? _allFlyTargets[FirstDisabledSlotIndex].Count
			: _allFlyTargets[SecondDisabledSlotIndex].Count;
	}

	/// <summary>
	/// For example, with 3 targets in the first background and progress 1, it returns 2.
	/// </summary>
	protected virtual int GetUpdatedMoreToUnlockCount(int progress)
	{
		return GetInitialMoreToUnlockCount() - progress;
	}

	public int GetLastProgressSize()
	{
		return _lastProgressSize;
	}

	public void InitMoreToUnlock()
	{
		_moreToUnlockText.TextRenderer.Text = GetInitialMoreToUnlockCount().ToString();
	}

	public AbstractIntervalAction GetInitMoreToUnlockAnimation()
	{
		return new FuncIntervalAction(InitMoreToUnlock, true);
	}

	public void UpdateMoreToUnlock()
	{
		_moreToUnlockText.TextRenderer.Text = GetCurrentMoreToUnlockCount().ToString();
	}

	public void UpdateMoreToUnlock(int progress)
	{
		_moreToUnlockText.TextRenderer.Text = GetUpdatedMoreToUnlockCount(progress).ToString();
	}

	public AbstractIntervalAction GetUpdateMoreToUnlockAnimation()
	{
		return new FuncIntervalAction(UpdateMoreToUnlock, true);
	}
}
}
