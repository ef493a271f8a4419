/*
 * Runs a progressive feature on a slot machine after each spin. It finds every V18 icon in the
 * visible grid and plays its animation, then swaps the icon for V19. It also flies a pooled object
 * from each icon's cell to a target node, triggers the target and pot animations, and tweens a
 * progress bar and a prize-pool text to the spin's progressive state. Initialize looks up the
 * scene nodes and registers a value provider for V18 and V19. Load hooks SlotStarted, and
 * Subscribe listens for ProgressiveBonusFinished; both of those snap the bar and pool to the
 * current state. _currentProgress and _currentPrize keep the last shown values, so each tween
 * starts from where the display stands.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using TelmeRia.Shared.SlotGame;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using Monosyne.Components;

namespace TelmeRia.Slot.Slot.Slot111
{
	internal class Slot111ProgressiveComponent : Slot111BaseComponent,
	                                             IListener<SlotEvents.ProgressiveBonusFinished>
	{
		/// <summary>
		/// Milliseconds of empty wait before the flights start; each flight then lasts
		/// ShamrockFlyAnimTime milliseconds.
		/// </summary>
		private const               int                  ShamrockFlyAnimationDelay = 500;
		private const               int                  ShamrockFlyAnimTime       = 250;
		/// <summary>
		/// Shared duration in milliseconds for both the progress-bar tween and the prize-pool
		/// tween.
		/// </summary>
		private const               int                  ProgressBarUpdateDuration = 1000;
		private const               int                  SubstituteDelay            = 1900;
		private readonly            FooterComponent      _footerComponent;
		private                     IResourceFactory     _resourceFactory;
		private                     Slot111IconsValueProvider _iconsValueProvider;
		private                     ProgressBarNode      _progressBar;
		private                     BitmapTextNode       _prizePoolText;
		private                     ControlNode          _flyingTargetObject;
		private                     ControlNode          _potObject;
		/// <summary>
		/// Pool of flying objects reused by index across runs. It grows to the largest icon count
		/// seen and never shrinks.
		/// </summary>
		private readonly            List<AbstractNode>   _flyingObjects = new List<AbstractNode>();
		private                     ISlotGame            _graphicsSlotGame;
		/// <summary>
		/// Written by every UpdateProgressBar and UpdatePrizePool call, including each tween tick,
		/// so a new tween starts from the last displayed value.
		/// </summary>
		private                     float                _currentProgress;
		private                     double               _currentPrize;

		public Slot111ProgressiveComponent(IReelEngine reelEngine,
		                                   IIconModel iconModel,
		                                   IFramePulse framePulse,
		                                   Scene.ISlotSceneProvider slotSceneProvider,
		                                   IGameStateMachine<SpinResponse> stateMachine,
		                                   FooterComponent footerComponent,
		                                   SlotStateListenerComponent stateListener)
			: base(reelEngine,
			       iconModel,
			       framePulse,
			       slotSceneProvider,
			       stateMachine,
			       stateListener)
		{
			_footerComponent = footerComponent;
		}

		public override void Initialize()
		{
			base.Initialize();
			var gameScene = MachineEnvironment.GameScene;
			// The progress bar and prize text are null-checked when updated, so a scene without
			// them just skips those updates.
			_progressBar         = gameScene.FindById<ProgressBarNode>("progress_box");
			_prizePoolText       = gameScene.FindById<BitmapTextNode>("totalwin_txt");
			_flyingTargetObject  = gameScene.FindById<ControlNode>("shamrock");
			_potObject           = gameScene.FindById<ControlNode>("pot");
			_iconsValueProvider  = new Slot111IconsValueProvider();
			// OnEndMakeRequest later feeds the bet value into this provider for both registered
			// icon codes.
			_iconsValueProvider.Register(_iconModel, IconCodes.V18);
			_iconsValueProvider.Register(_iconModel, IconCodes.V19);
		}

		public override void Deinitialize()
		{
			base.Deinitialize();
			// Releases the registrations made in Initialize.
			_iconsValueProvider.UnRegister();
		}

		public override void Load(LoadContext context)
		{
			base.Load(context);
			_resourceFactory  = context.ResourceFactory;
			_graphicsSlotGame = context.GraphicsSlotGame;
			// Unsubscribe removes this handler through _graphicsSlotGame, so Load has to run
			// before Unsubscribe.
			_graphicsSlotGame.SlotStarted += SlotStarted;
		}

		public override void Subscribe()
		{
			base.Subscribe();
			MachineEnvironment.EventAggregator.AddListener(this);
		}

		public override void Unsubscribe()
		{
			MachineEnvironment.EventAggregator.RemoveListener(this);
			_graphicsSlotGame.SlotStarted -= SlotStarted;
			base.Unsubscribe();
		}

		private void SlotStarted()
		{
			// Snaps the display with no animation. The minimum is fixed at 0, so with
			// currentProgress 3 and progressiveSize 10 the bar shows 3 of 10.
			var progressiveState = Slot111Helper.GetProgressiveState(SpinResult.progressiveStates);
			if (progressiveState == null)
			{
				return;
			}
			UpdateProgressBar(0f, progressiveState.currentProgress, progressiveState.progressiveSize);
			UpdatePrizePool(progressiveState.coinsPrizePool);
		}

		protected override void OnEndMakeRequest()
		{
			if (SpinResult == null)
			{
				return;
			}
			// Runs after the spin request completes, so the provider holds the bet of the spin now
			// being shown.
			_iconsValueProvider.SetValue(SpinResult.bet.value);
		}

		public void Handle(SlotEvents.ProgressiveBonusFinished message)
		{
			// Reads the state from the bonus's start-game response instead of SpinResult, so the
			// display reflects the state after the bonus.
			var progressiveState = Slot111Helper.GetProgressiveState(message.StartGame.SpinResponse.GetProgressiveStates());
			if (progressiveState == null)
			{
				return;
			}
			UpdateProgressBar(0f, progressiveState.currentProgress, progressiveState.progressiveSize);
			UpdatePrizePool(progressiveState.coinsPrizePool);
		}

		private AbstractIntervalAction GetIconAnim(IconInfo icon)
		{
			return new FuncIntervalAction(() =>
			{
				// Wrapping the call in an action delays the animation start until the action runs
				// inside the parallel set.
				_reelEngine.StartAnimation(_reelEngine.GetStopedEntity(icon.ReelIndex, icon.LineIndex), string.Empty);
			});
		}


		private AbstractIntervalAction GetUpdateProgressBarAnimation(Slots.Common.API.Model.Machine.ProgressiveState state, bool isBonus)
		{
			// When a progressive game is received, the bar fills completely: with size 10 and
			// current 2, it tweens to 10 instead of 2.
			var targetProgress = isBonus ? state.progressiveSize : state.currentProgress;

			var progressBarUpdateAction =
				new InterpolateIntervalAction<float>().WithParameters(ProgressBarUpdateDuration,
				                                                      _currentProgress,
				                                                      targetProgress,
				                                                      MathHelper.LinearInterpolation);
			// Each tick goes through UpdateProgressBar, which keeps the max at progressiveSize and
			// records the shown value in _currentProgress.
			progressBarUpdateAction.ValueChange += x => { UpdateProgressBar(0, x, state.progressiveSize); };

			var targetPrize = state.coinsPrizePool;

			var prizeBarUpdateAction =
				new InterpolateIntervalAction<double>().WithParameters(ProgressBarUpdateDuration,
				                                                       _currentPrize,
				                                                       targetPrize,
				                                                       MathHelper.LinearInterpolation);
			prizeBarUpdateAction.ValueChange += UpdatePrizePool;

			// Both tweens run together, so the bar and the prize text finish at the same moment.
			var result = new ParallelInterval(progressBarUpdateAction, prizeBarUpdateAction);

			return result;
		}

		private void UpdateProgressBar(float min, float value, float max)
		{
			_currentProgress = value;
			_progressBar?.Numeric.SetValues(min, value, max);
		}

		private void UpdatePrizePool(double value)
		{
			_currentPrize = value;
			if (_prizePoolText != null)
			{
				// Displays the pool with thousands separators rather than the raw double.
				_prizePoolText.TextRenderer.Text = value.ToCommaSeparatedString();
			}
		}


		private int GetFlyingObjectCount()
		{
			return _flyingObjects.Count;
		}


		private void CreateFlyingObject()
		{
			var obj = _resourceFactory.Load<AbstractNode>("slot/fly19.object");
			if (obj == null)
			{
				return;
			}
			// Objects are attached to AnimationHolder once and then only hidden or shown, never
			// removed.
			AnimationHolder.AddChild(obj);
			_flyingObjects.Add(obj);
		}


		private AbstractIntervalAction GetFlyingObjectsAnimation(List<IconInfo> icons, int delay, int flyTime)
		{
			// Tops the pool up to one object per icon; extra objects left from larger earlier runs
			// stay unused.
			while (GetFlyingObjectCount() < icons.Count)
			{
				CreateFlyingObject();
			}
			var flyActions = new List<AbstractIntervalAction>();
			for (var i = 0; i < icons.Count; i++)
			{
				var flyingObj = _flyingObjects[i];
				flyingObj.TransformModel.Position = _reelEngine.IconRenderObject.Node.TransformModel.Position +
				                                         new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * icons[i].ReelIndex,
				                                                      _reelEngine.ReelConfig.SymbolSize.Y * icons[i].LineIndex);
				// Hidden until its own flight begins, since every flight waits behind the initial
				// delay.
				flyingObj.Visible = false;
				flyingObj.Active  = false;
				var moveAct = new MoveToObject(flyingObj, _flyingTargetObject);
				moveAct.DurationInMilliseconds = flyTime;
				// Plain linear interpolation between start and target over flyTime.
				var actFly = moveAct.WithInterpolateFunction((a, b, c) => a + (b - a) * c);
				actFly.Beginning += () =>
				{
					flyingObj.Visible = true;
					flyingObj.Active  = true;
					// Posting "default" before "anim" restarts the animation state each time a
					// pooled object is reused.
					flyingObj.PostStateMachineEvent("default");
					flyingObj.PostStateMachineEvent("anim");
				};
				actFly.Done += () =>
				{
					flyingObj.Visible = false;
					flyingObj.Active  = false;
				};
				flyActions.Add(actFly);
			}

			// Waits first, then runs all flights at once: with 500 and 250 ms, the whole sequence
			// takes about 750 ms.
			var finalName = new List<AbstractIntervalAction>
			                {
				                new EmptyIntervalAction(0) {DurationInMilliseconds = delay},
				                new ParallelInterval(flyActions)
			                };

			var result = new SequenceInterval(finalName);

			return result;
		}

		private AbstractIntervalAction GetSubstituteAction(IconInfo icon, int delay)
		{
			var iconObj  = _reelEngine.IconModel.Icon(icon.Id);
			var iconAnim = iconObj.GetAnimation(string.Empty);
			// The swap waits for the icon's own default animation to finish first.
			var iconTime = iconAnim.DurationInMilliseconds;

			// The drawable index is read when the action is built, before any substitution on that
			// cell.
			var drawId = _reelEngine.GetStopedIconIndex(icon.ReelIndex, icon.LineIndex);

			var finishSubstitutionAction = new FuncIntervalAction(() =>
			{
				_reelEngine.SubstituteEntity(icon.ReelIndex, icon.LineIndex, drawId, IconCodes.V19, true, "");
				var substituteEntity = _reelEngine.GetStopedEntity(icon.ReelIndex, icon.LineIndex);
				// Also sets the entity's DrawableIndex to V19, so the stopped entity reports the
				// new icon.
				substituteEntity.Set(DrawableIndex, IconCodes.V19);
			});

			// After the swap, a 100 ms pause, then every entity matching
			// SubstituteSystem.SubstituteMarker is removed.
			var substitutionActions = new AbstractIntervalAction[]
			{
				new EmptyIntervalAction(iconTime),
				finishSubstitutionAction,
				new EmptyIntervalAction(0) {DurationInMilliseconds = 100},
				new FuncIntervalAction(() => _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker))
			};

			var result = new SequenceInterval(substitutionActions);

			return result;
		}

		private AbstractIntervalAction CreateAnimationActions(Slots.Common.API.Model.Machine.ProgressiveState state, List<IconInfo> icons)
		{
			// Decides both the pot event ("big_win" or "win") and whether the bar tweens to full.
			var isBonus = Slot111Helper.IsProgressiveGameReceived(state);

			// Order matters: flights land first, then the target and pot react, then the bar and
			// pool tween.
			var progressiveUiActions = new List<AbstractIntervalAction>
			{
				GetFlyingObjectsAnimation(icons, ShamrockFlyAnimationDelay, ShamrockFlyAnimTime),
				new FuncIntervalAction(() => _flyingTargetObject.PostStateMachineEvent("anim")),
				new FuncIntervalAction(() => _potObject.PostStateMachineEvent(isBonus ? "big_win" : "win")),
				GetUpdateProgressBarAnimation(state, isBonus)
			};

			var animActions = new List<AbstractIntervalAction>();
			foreach (var icon in icons)
			{
				animActions.Add(GetIconAnim(icon));
				animActions.Add(GetSubstituteAction(icon, SubstituteDelay));
			}

			animActions.Add(new SequenceInterval(progressiveUiActions));

			// Icon animations, substitutions and the UI sequence all run in parallel, so the total
			// length is that of the longest of them.
			var result = new ParallelInterval(animActions);

			return result;
		}

		private List<IconInfo> GetProgressiveIcons(List<List<int>> viewReels)
		{
			// Stays null when no V18 is present; Run treats null as "no feature this spin".
			List<IconInfo> shamrocks = null;

			// viewReels is indexed [line][reel], so the outer loop is the row and the inner loop
			// is the reel.
			for (var lineIndex = 0; lineIndex < viewReels.Count; lineIndex++)
			{
				for (var reelIndex = 0; reelIndex < viewReels[lineIndex].Count; reelIndex++)
				{
					var gridIconId = viewReels[lineIndex][reelIndex];
					if (gridIconId != IconCodes.V18)
					{
						continue;
					}
					if (shamrocks == null)
					{
						shamrocks = new List<IconInfo>();
					}
					shamrocks.Add(new IconInfo {ReelIndex = reelIndex, LineIndex = lineIndex, Id = gridIconId});
				}
			}
			return shamrocks;
		}

		public override void Run(Awaiter<bool> awaiter = null)
		{
			// Early exits return before AddRef, so the caller's awaiter is left untouched when
			// there is nothing to show.
			if (SpinResult?.progressiveStates == null)
			{
				return;
			}
			var progressiveState = Slot111Helper.GetProgressiveState(SpinResult.progressiveStates);
			if (progressiveState == null)
			{
				return;
			}
			var icons = GetProgressiveIcons(SpinResult.viewReels);

			if (icons == null)
			{
				return;
			}
			// The footer is set busy and the awaiter reference is held until the combined action
			// reports Done.
			_footerComponent.Footer.ToBusyStop();
			awaiter.AddRef();
			var action = CreateAnimationActions(progressiveState, icons);
			// The activator is stopped before the new action is started on it.
			GetActionActivator(null).Stop();
			GetActionActivator(action).Start();
			// The fire-once subscription detaches itself after the first Done. It returns the
			// footer to idle and releases the awaiter exactly once, so repeated runs do not stack
			// handlers.
			Monosyne.Ext.Utils.EventUtils.SubscribeFireOnceEvent(a => action.Done += a,
			                                                     a => action.Done -= a,
			                                                     () =>
			                                                     {
				                                                     _footerComponent.Footer.ToIdleStop();
				                                                     awaiter.Release();
			                                                     });
		}
	}
}
