/*
 * Plays the quick-hit sequence on the jackpot items when enough bonus icons land. After a stop,
 * Run counts the cells on the visible reels whose ids are in _iconIds; from five upward it builds
 * a sequence that lights the frame and lamp glows, triggers the items, steps an "active" state up
 * to the item matching the count, then resets the glows. Rapid-fire events later move the top item
 * up one step or rebuild the whole sequence. _animItemsCount is the top item's index and is shared
 * by these paths. Animations pause while the slot scene is inactive.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon.Slot144.SlotEvents;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot144
{
	internal class Slot144QuickHitAnimationComponent :
		ListenerSlotComponent,
		IListener<BonusFinished>,
		IListener<BonusRapidFireTriggeredEvent>,
		IRunnerComponent
	{
		protected const string JackpotAnimActiveTop1StateId = "active_top_1";
		protected const string JackpotAnimActiveTop2StateId = "active_top_2";
		protected const string JackpotAnimTriggerStateId = "trigger";
		protected const string JackpotAnimRfLandStateId = "rf_land";
		/// <summary>
		/// Five icons map to item 0, six to item 1, and so on.
		/// </summary>
		protected const int MinBonusIconsForWin = 5;
		private const int WaitAnimationTime = 1000;
		/// <summary>
		/// Milliseconds between successive items lighting up.
		/// </summary>
		private const int AnimationTimeOffset = 167;
		private readonly int _jackpotItemsCount;
		private readonly IList<int> _iconIds;

		private ControlNode _frameGlow;
		private ControlNode _lampGlow;

		/// <summary>
		/// Index of the current top highlighted jackpot item.
		/// </summary>
		protected int _animItemsCount;
		protected ActionActivator _quickHitActivator;
		protected List<ControlNode> _jackpotItems;

		public Slot144QuickHitAnimationComponent(int jackpotItemsCount, IList<int> iconIds)
		{
			_jackpotItemsCount = jackpotItemsCount;
			_iconIds = iconIds;
		}
		
		public override void Initialize()
		{
			base.Initialize();
			MachineEnvironment.SlotScene.ActiveChanged += SlotSceneActiveChanged;

			_quickHitActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);

			_jackpotItems = new List<ControlNode>();
			for (var i = 0; i < _jackpotItemsCount; ++i)
			{
				var jackpotItem = MachineEnvironment.GameScene.FindById<ControlNode>($"jackpot_{i}");
				_jackpotItems.Add(jackpotItem);
			}
			
			_frameGlow = MachineEnvironment.GameScene.FindById<ControlNode>("frame_glow");
			_lampGlow = MachineEnvironment.GameScene.FindById<ControlNode>("lamp_glow");
		}
		
		public override void Deinitialize()
		{
			_quickHitActivator?.Stop();
			MachineEnvironment.SlotScene.ActiveChanged -= SlotSceneActiveChanged;
			base.Deinitialize();
		}

		private void SlotSceneActiveChanged(GameComponent obj)
		{
			// Pauses rather than stops, so the sequence resumes when the scene becomes active
			// again.
			_quickHitActivator.Pause = !MachineEnvironment.SlotScene.Active;
		}
		
		public void Run(Awaiter<bool> awaiter)
		{
			var bonusItemsCount = CalculateBonusIconsCount();

			// Run never holds the awaiter, so the sequence plays without holding the runner.
			if (bonusItemsCount < MinBonusIconsForWin)
			{
				return;
			}
			_quickHitActivator.Action = GetQuickHitAction(bonusItemsCount);
			_quickHitActivator.Start();
		}
		
		protected AbstractIntervalAction GetQuickHitAction(int iconsCount)
		{
			var actions = new List<AbstractIntervalAction>();
			// 7 icons give index 2: items 0 and 1 get "active", and item 2 gets active_top_2.
			_animItemsCount = iconsCount - 5;

			actions.Add(new FuncIntervalAction(() =>
			{
				_frameGlow.PostStateMachineEvent("active");
			}));
			actions.Add(new FuncIntervalAction(() =>
			{
				_lampGlow.PostStateMachineEvent("active");
			}));

			// trigger
			var triggerActions = GetTriggerActions();
			actions.Add(triggerActions);

			// spin actions
			for (var i = 0; i <= _animItemsCount; i++)
			{
				var i1 = i;
				var state = "active";
				if (i1 == _animItemsCount)
				{
					state = JackpotAnimActiveTop2StateId;
				}
				
				// Each step pairs its event with an empty interval of AnimationTimeOffset × i ms,
				// so later steps hold the sequence longer.
				actions.Add(new ParallelInterval(
					new EmptyIntervalAction(AnimationTimeOffset * i1),
					new FuncIntervalAction(() =>
					{
						_jackpotItems[i1].PostStateMachineEvent(state);
					})));
			}

			// wait animations
			actions.Add( new EmptyIntervalAction(
				AnimationTimeOffset * _animItemsCount + _jackpotItems[_animItemsCount].GetStateActionDuration(JackpotAnimActiveTop2StateId) 
				)
				);
			
			// Follows the wait for the top item's active_top_2 duration plus the largest step
			// offset; the glows reset only after this too.
			actions.Add( new EmptyIntervalAction(WaitAnimationTime) );
			
			// reset
			actions.Add(new FuncIntervalAction(() =>
			{
				_frameGlow.PostStateMachineEvent("default");
			}));
			actions.Add(new FuncIntervalAction(() =>
			{
				_lampGlow.PostStateMachineEvent("default");
			}));
			
			return new SequenceInterval(actions);
		}
		
		
		protected virtual AbstractIntervalAction GetTriggerActions()
		{
			var triggerActions = new List<AbstractIntervalAction>();
			for (var i = 0; i < _jackpotItemsCount; i++)
			{
				var i1 = i;
				
				// Every other item gets trigger, while the top item plays active_top_1 and its
				// action waits for that state.
				if (i1 != _animItemsCount)
				{
					triggerActions.Add(new FuncIntervalAction(() =>
					{
						_jackpotItems[i1].PostStateMachineEvent(JackpotAnimTriggerStateId);
					}));
				}
				else
				{
					triggerActions.Add(_jackpotItems[i1].PostStateMachineEventAndWait(JackpotAnimActiveTop1StateId));
				}
			}

			return new ParallelInterval(triggerActions);
		}
		
		private int CalculateBonusIconsCount()
		{
			// Counts every reel cell whose icon id is in _iconIds.
			var viewReels = SpinResult.viewReels;
			var iconsCounter = 0;
			for (var i = 0; i < viewReels.Count; ++i)
			{
				for (var j = 0; j < viewReels[i].Count; ++j)
				{
					if (_iconIds.Contains(viewReels[i][j]))
						iconsCounter++;
				}
			}

			return iconsCounter;
		}
		
		public virtual void Handle(BonusFinished message)
		{
			// Returns every item to default when the bonus ends.
			for (var i = 0; i < _jackpotItemsCount; i++)
			{
				_jackpotItems[i].PostStateMachineEvent("default");
			}
		}

		public virtual void Handle(BonusRapidFireTriggeredEvent message)
		{
			// Nothing plays once cancellation has been requested.
			if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
			{
				return;
			}
			
			// A negative ItemsCount means one step up: the old top plays rf_land, then the new top
			// plays active_top_1 and active_top_2 in series. Otherwise ItemsCount becomes the top
			// index and the full sequence is rebuilt.
			_animItemsCount++;

			if (message.ItemsCount < 0)
			{
				// one drum landing animation
				_quickHitActivator.Action = new SeriesAction(
					new FuncIntervalAction(() =>
					{
						_jackpotItems[_animItemsCount - 1].PostStateMachineEvent(JackpotAnimRfLandStateId);
					}),
					_jackpotItems[_animItemsCount].PostStateMachineEventAndWait(JackpotAnimActiveTop1StateId),
					_jackpotItems[_animItemsCount].PostStateMachineEventAndWait(JackpotAnimActiveTop2StateId)
				);
			}
			else
			{
				_animItemsCount = message.ItemsCount;
				// Adds five back, because GetQuickHitAction subtracts five.
				_quickHitActivator.Action = GetQuickHitAction(_animItemsCount + MinBonusIconsForWin);
			}

			_quickHitActivator.Start();
		}
	}
}
