/*
 * Adds the random wild feature to each stop transition. When the current response shows random
 * wild icons, it disables controls, plays the flower animation and flies an orb to the centre of
 * those icons. It then shows a wild coin over each icon with a sound, re-enables controls and runs
 * the transition's original animation. The wild cells found are kept until the first reel engine
 * reports a stop. At that point each stopped entity at those cells gets its drawable index from
 * the replace rule, and the list is cleared. Coins are hidden again when the reels accelerate.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.Slot.Slot178.Animation;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils.Machines;
using Monosyne.Components;
using TelmeRia.Shared.Slot.Events;
using Slots.Common.Utils;
using AbstractIntervalAction = Monosyne.Actions.Interval.AbstractIntervalAction;

namespace TelmeRia.Slot.Slot.Slot179.RandomWild
{
	internal class Slot179RandomWildComponent : Components.ListenerSlotComponent, IListener<TelmeRia.Slot.Events.ReelsEvents.Accelerate>
	{
		private const string FlyObjectName = "slot/orb.object";
		private const string WildTargetId = "wild_target_object";
		private const string WildTargetHolderId = "wild_target";
		private const string RandomWildAppearSoundId = "random_wild_appear";

		private readonly IIconReplaceRule _iconReplaceRule;
		private readonly AbstractIntervalAction _disableControlsAction;
		private readonly AbstractIntervalAction _enableControlsAction;

		private ReelEngine _reelEngine;
		private Slot179WildFlyingObjectActivator _flyingObjectActivator;
		private ContainerNode _wildHolder;
		private ControlNode _flower;
		private AbstractNode _target;
		private SoundPlayerNode _activateSound;

		private Vector2D _symbolSize;
		/// <summary>
		/// Cells found by the most recent animation build. CreateAnimationActions fills it, and
		/// OnSlotStopped consumes and clears it.
		/// </summary>
		private List<IconIndex> _stickyIcons;

		/// <summary>
		/// Pool of wild coin objects that grows on demand and is never shrunk. Object i is paired
		/// with the i-th wild cell.
		/// </summary>
		private readonly List<AbstractNode> _wildObjects = new List<AbstractNode>();

		public Slot179RandomWildComponent(IIconReplaceRule iconReplaceRule)
		{
			_iconReplaceRule = iconReplaceRule;
			// The disable and enable actions are built once here and reused by every sequence.
			// Their lambdas read MachineEnvironment when they run, not when they are created.
			_disableControlsAction = new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>(), true);
			_enableControlsAction = new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessage<TelmeRia.Slot.Events.ReelsEvents.Decelerate>(), true);
		}

		public override void Initialize()
		{
			base.Initialize();

			var us = (MultiEngineMachineEnvironment)MachineEnvironment;
			// Only the first reel engine is used for stop events and symbol size, while the flying
			// object activator is given all engines.
			_reelEngine = us.MultiReelEngines.ReelEngines[0];
			_reelEngine.SlotsStoped += OnSlotStopped;

			_symbolSize = _reelEngine.ReelConfig.SymbolSize;

			_wildHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>("coins_random_wild_icon_holder");
			_flower = MachineEnvironment.SlotScene.FindById<ControlNode>("flower");

			_activateSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>(RandomWildAppearSoundId).GetSound();

			// An empty node placed under wild_target and moved to the centre of the wilds before
			// each fly. The activator receives its id as the fly target.
			_target = new AbstractNode(MachineEnvironment.Game)
			{
				Id = WildTargetId
			};
			MachineEnvironment.SlotScene.FindById<ContainerNode>(WildTargetHolderId).AddChild(_target);

			_flyingObjectActivator = new Slot179WildFlyingObjectActivator(
				MachineEnvironment.SlotScene,
				MachineEnvironment.Game,
				MachineEnvironment.ResourceFactory,
				us.MultiReelEngines.ReelEngines,
				FlyObjectName,
				"wild_holder",
				WildTargetId);

			// Each transition keeps its own original animation, which is captured before the lazy
			// one replaces it.
			AddAnimationOnTransition(GameStateMachine.MakeRequestToStopRegularSpin);
			AddAnimationOnTransition(GameStateMachine.MakeRequestToStopBeginFreeSpin);
			AddAnimationOnTransition(GameStateMachine.MakeRequestToStopBonus);
			AddAnimationOnTransition(GameStateMachine.MakeRequestToStopFreeSpin);
			AddAnimationOnTransition(GameStateMachine.MakeRequestToStopScatter);
		}

		public override void Subscribe()
		{
			base.Subscribe();

			MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
		}

		public override void Unsubscribe()
		{
			// _reelEngine is null if Unsubscribe runs before Initialize has assigned it.
			if (_reelEngine != null)
			{
				_reelEngine.SlotsStoped -= OnSlotStopped;
			}

			MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;

			base.Unsubscribe();
		}

		#region subscribe handlers
		private void OnActiveChanged(GameComponent pulser)
		{
		}
		#endregion

		/// <summary>
		/// Hides every pooled coin when the reels start spinning, so coins from the previous stop
		/// are not left over the new reels.
		/// </summary>
		public void Handle(TelmeRia.Slot.Events.ReelsEvents.Accelerate message)
		{
			_wildObjects.ForEach(x => x.Hidden = true);
		}

		private void LoadWildObject()
		{
			var wild = MachineEnvironment.ResourceFactory.Load<AbstractNode>("slot/wildCoins.object");
			wild.Hidden = true;

			_wildHolder.AddChild(wild);
			_wildObjects.Add(wild);
		}

		private AbstractIntervalAction CreateAnimationActions(SpinResponse current, AbstractIntervalAction baseAnimation)
		{
			// With no response, or no random wild cells, the original animation is returned
			// unchanged.
			if (current == null)
			{
				return baseAnimation;
			}

			_stickyIcons = GetWildIcons(current);
			if (_stickyIcons.Count == 0)
			{
				return baseAnimation;
			}

			// Loads objects until there is one per wild cell. For example, three wilds with one
			// pooled object load two more.
			while (_stickyIcons.Count > _wildObjects.Count)
			{
				LoadWildObject();
			}

			var vectors = _stickyIcons.Select(GetPositionInReel).ToArray();
			float minX = vectors.Min(x => x.X);
			float maxX = vectors.Max(x => x.X);
			float minY = vectors.Min(x => x.Y);
			float maxY = vectors.Max(x => x.Y);
			_target.TransformModel.PositionX = (minX + maxX) / 2;
			_target.TransformModel.PositionY = (minY + maxY) / 2;

			var actions = new List<AbstractIntervalAction>();
			for (int i = 0; i < _stickyIcons.Count; i++)
			{
				var icon = _stickyIcons[i];
				var wild = _wildObjects[i];

				// icon and wild are loop-local, so each lambda places its own object. The position
				// is set only when the action runs, right before that object's show animation.
				var action = new FuncIntervalAction(() =>
				{
					wild.Hidden = false;
					wild.TransformModel.Position = GetPositionInReel(icon);
				}, true);

				actions.Add(action);
				actions.Add(wild.GetAnimation("show"));
			}

			// The sound is in the same parallel group, so it starts together with the coin
			// animations.
			actions.Add(TelmeRia.Shared.Utils.GetPlaySoundAnimation(_activateSound));

			// The order matters. Controls are disabled first and re-enabled only after all coins
			// have appeared. The original transition animation runs last.
			return new SequenceInterval(new[]
			{
				_disableControlsAction,
				_flower.GetAnimation("anim"),
				_flyingObjectActivator.GetFlyAnimation(),
				new ParallelInterval(actions),
				_enableControlsAction,
				baseAnimation
			});
		}

		private Vector2D GetPositionInReel(IconIndex icon)
		{
			var s = new Vector2D(_symbolSize.X / 2, _symbolSize.Y / 2);
			return new Vector2D(
				_symbolSize.X * icon.Reel + s.X,
				_symbolSize.Y * icon.Line + s.Y);
		}

		/// <summary>
		/// Scans every visible cell, reel by reel and line by line, and keeps those the replace
		/// rule marks as random wild. An empty list means the feature does not play.
		/// </summary>
		private List<IconIndex> GetWildIcons(SpinResponse response)
		{
			var wilds = new List<IconIndex>();
			var reels = response.ViewReels;
			for (int reel = 0; reel < reels.Count; reel++)
			{
				for (int line = 0; line < reels[reel].Count; line++)
				{
					var icon = reels[reel][line];
					if (_iconReplaceRule.IsRandomWildIcon(icon))
					{
						wilds.Add(new IconIndex(reel, line, icon, true));
					}
				}
			}

			return wilds;
		}

		private void AddAnimationOnTransition(IResponseTransition<SpinResponse> transition)
		{
			var baseAnimation = transition.TransitionAction;
			// Passes a factory, so CreateAnimationActions reads Stop.CurrentResponse when the
			// factory is called, not when the transition is set up here.
			transition.SetLazyAnimation(() => CreateAnimationActions(GameStateMachine.Stop.CurrentResponse, baseAnimation));
		}

		private void OnSlotStopped()
		{
			// Does nothing unless an animation build found wild cells since the last stop.
			if (_stickyIcons == null || _stickyIcons.Count == 0)
			{
				return;
			}

			for (int i = 0; i < _stickyIcons.Count; i++)
			{
				// GetStopedEntity may return null, and such cells are skipped by the
				// null-conditional call.
				_reelEngine
					.GetStopedEntity(_stickyIcons[i].Reel, _stickyIcons[i].Line)
					?.AddComponent(ComponentNames.DrawableIndex, _iconReplaceRule.GetReplacedWildIcon(_stickyIcons[i].DrawableIndex));
			}

			// Clearing the list keeps a later stop with no feature from reapplying old cells.
			_stickyIcons.Clear();
		}
	}
}
