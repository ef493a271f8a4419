/*
 * Animates quest progress in order: particles fly from the counted icons, the value text updates,
 * the indicator and bar advance together, then the prize case reacts. Reaching full progress swaps
 * the indicator and prize steps for their big-win versions. SetQuestType and
 * SetLastTriggeredFeatureInfo feed the state that IncrementProgress reads. A last-triggered random
 * feature that matches the quest, or any Goblin or Well feature, adds an extra particle and picks
 * the fly state for every particle. Scene nodes are looked up in Initialize, which must run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.Slot.Slot166;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot180.ProgressPanel
{
	internal class Slot180ProgressPanelView : ProgressPanelView
	{
		protected override bool IsNeedIndicatorAnimation => true;
		protected override string PrizeName => "progress_case";
		protected override string IndicatorName => "progress_effect";
		protected override AbstractNode TargetToFly => _flyHolder;

		private const string ParticleFlyStatePattern = "fly_{0}";
		private const string ProgressiveParticlesName = "progressive_particles";
		private const string ProgressCaseEffect = "progress_case_effect";
		private const string ProgressCaseEffectSound = "progress_case_big_win_sound";
		private const string ProgressEffectBigWinSound = "progress_effect_big_win_sound";
		private const string ProgressEffectWinSound = "progress_effect_win_sound";

		/// <summary>
		/// Value the bar last animated to; the next smooth update starts from it.
		/// </summary>
		private int _currentProgress;
		/// <summary>
		/// Picks the fly_{n} particle state. It changes only when an extra feature particle is
		/// added and otherwise keeps its previous value.
		/// </summary>
		private int _particleViewIndex;
		private RandomFeatureType _questType;

		private AbstractNode _progressBar;
		private ControlNode _progressCaseEffect;
		private SoundPlayerNode _progressCaseEffectSound;
		private SoundPlayerNode _progressEffectBigWinSound;
		private SoundPlayerNode _progressEffectWinSound;
		private AbstractNode _flyHolder;

		private RandomFeatureTriggerInfo<IRandomFeatureItem> _lastTriggeredFeatureInfo;

		public Slot180ProgressPanelView(IEventAggregator eventAggregator) : base(eventAggregator)
		{
		}

		public override void Initialize(ProgressPanelViewParameters parameters)
		{
			base.Initialize(parameters);
			var panel = Panel;
			var gameScene = parameters.GameScene;

			// Progress is the first progress bar under the panel; the effect, sound and fly-holder
			// nodes come from the whole game scene.
			Progress = panel.FindByType<ProgressBarNode>()[0];
			_progressBar = panel.BfSearch<AbstractNode>("progress");
			_flyHolder = gameScene.FindById<AbstractNode>("fly_holder");
			
			_progressCaseEffect = gameScene.FindById<ControlNode>(ProgressCaseEffect);
			_progressCaseEffectSound = gameScene.FindById<AbstractNode>(ProgressCaseEffectSound).GetSound();
			_progressEffectWinSound = gameScene.FindById<AbstractNode>(ProgressEffectWinSound).GetSound();
			_progressEffectBigWinSound = gameScene.FindById<AbstractNode>(ProgressEffectBigWinSound).GetSound();
		}

		public override void InitProgress(int value, int size, double coins)
		{
			base.InitProgress(value, size, coins);
			// Gives the first increment its starting point for the smooth bar animation.
			_currentProgress = value;
		}

		protected override void InitializeProgressBalls(ContainerNode gameScene)
		{
			// Only the first progressive_particles node is kept as a fly ball.
			ProgressBalls = gameScene.FindAllById<ControlNode>(ProgressiveParticlesName).Take(1).ToArray();
		}

		/// <summary>
		/// Intentionally left empty, so activation requests from the base do not affect this panel.
		/// </summary>
		public override void SetActive(bool isEnable)
		{
		}

		public void SetQuestType(RandomFeatureType questType)
		{
			_questType = questType;
			// The quest type's numeric value picks the bar's show state; a type with value 2 posts
			// "show_2".
			_progressBar.PostStateMachineEvent($"show_{(int) _questType}");
		}

		public void SetLastTriggeredFeatureInfo(RandomFeatureTriggerInfo<IRandomFeatureItem> info)
		{
			_lastTriggeredFeatureInfo = info;
		}

		protected override AbstractIntervalAction GetProgressParticleShowState(ControlNode progressBall)
		{
			return new FuncIntervalAction(() =>
			{
				// The index is read when the action runs, not when it is built, so the value set
				// by ConditionalAddParticles in the same call applies.
				progressBall.PostStateMachineEvent(string.Format(ParticleFlyStatePattern, _particleViewIndex));
			});
		}

		protected override AbstractIntervalAction GetPrizeWinAction()
		{
			return 
				new SequenceInterval(
					Prize.PostStateMachineEventAndWait("default"),
					new PlaySoundAction(null),
					Prize.PostStateMachineEventAndWait("win")
				);
		}

		protected override AbstractIntervalAction GetPrizeBigWinAction()
		{
			// Big win plays the case effect sound and runs the effect node's "big_win" state
			// before returning it to "default".
			return
				new SequenceInterval(
					new PlaySoundAction(_progressCaseEffectSound),
					_progressCaseEffect.PostStateMachineEventAndWait("big_win"),
					_progressCaseEffect.PostStateMachineEventAndWait("default")
				);
		}

		private AbstractIntervalAction GetIndicatorWinAction()
		{
			return 
				new SequenceInterval(
					new PlaySoundAction(_progressEffectWinSound),
					Indicator.PostStateMachineEventAndWait("anim"),
					Indicator.PostStateMachineEventAndWait("default")
				);
		}

		private AbstractIntervalAction GetIndicatorBigWinAction()
		{
			return 
				new SequenceInterval(
					new PlaySoundAction(_progressEffectBigWinSound),
					Indicator.PostStateMachineEventAndWait("big_win"),
					Indicator.PostStateMachineEventAndWait("default")
				);
		}

		protected override AbstractIntervalAction GetIconAction(Entity entity)
		{
			return new EmptyIntervalAction();
		}

		public override Task IncrementProgress(int value, int size, double coins, System.Collections.Generic.List<IconIndex> icons)
		{
			var lastFeature = GetLastFeature();
			
			// The extra feature particle is appended to the caller's list before the empty check,
			// so a matching feature alone still starts the animation.
			ConditionalAddParticles(icons, lastFeature);
			
			if (icons.Count == 0)
			{
				// With nothing to fly, the call completes at once without announcing a popup.
				return Task.FromResult(0);
			}

			_eventAggregator.SendMessage<Shared.Slot.Events.SlotEvents.PopupIsOpened>();

			var pointActions = new List<AbstractIntervalAction>();
			var flyActions = new List<AbstractIntervalAction>();
			// Full progress only when the value equals the size exactly, for example 10 of 10.
			var isFullProgress = value == size;
			for (int i = 0; i < icons.Count; i++)
			{
				var iconIndex = icons[i];
				// Each icon pairs with the fly ball at the same index.
				var progressBall = ProgressBalls[i];
				flyActions.Add(GetFlyBallAction(iconIndex, progressBall));
			}
			
			// Steps run in sequence: all flights in parallel, then the text, then indicator and
			// bar together, then the prize.
			pointActions.Add(new ParallelInterval(flyActions));
			pointActions.Add(new FuncIntervalAction(() => SetValueText(value, size)));
			pointActions.Add(new ParallelInterval(new []
			{
				isFullProgress ? GetIndicatorBigWinAction() : GetIndicatorWinAction(),
				Slot166Helper.SmoothUpdate(Progress, 0, size + 1, _currentProgress, value)
			}));
			
			// Updated as soon as the actions are built, before they play, so the next call starts
			// from this value.
			_currentProgress = value;
			pointActions.Add(isFullProgress ? GetPrizeBigWinAction() : GetPrizeWinAction());
			
			return ActionLauncher.StartActionsAsync(pointActions);
		}

		private RandomFeatureType GetLastFeature()
		{
			// Without recorded feature info, Free counts as the last feature.
			var lastFeature = RandomFeatureType.Free;
			if (_lastTriggeredFeatureInfo != null)
			{
				lastFeature = _lastTriggeredFeatureInfo.Feature.FeatureType;
			}

			return lastFeature;
		}
		
		private void ConditionalAddParticles(List<IconIndex> icons, RandomFeatureType lastFeature)
		{
			if (_lastTriggeredFeatureInfo != null && IsNeedAddParticles(lastFeature))
			{
				_particleViewIndex = (int) lastFeature;
				// The extra particle starts from the triggered feature's reel and line.
				icons.Add(new IconIndex(_lastTriggeredFeatureInfo.Reel, _lastTriggeredFeatureInfo.Line, 1));
			}
		}

		private bool IsNeedAddParticles(RandomFeatureType lastFeatureType)
		{
			// A particle is added when the feature matches the current quest, or for Goblin and
			// Well regardless of quest.
			return _questType == lastFeatureType ||
				   lastFeatureType == RandomFeatureType.Goblin ||
				   lastFeatureType == RandomFeatureType.Well;
		}
	}
}
