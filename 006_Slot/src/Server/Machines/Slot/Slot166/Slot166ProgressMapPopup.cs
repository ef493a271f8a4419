/*
 * Shows the Slot166 progress map. The map is a row of point nodes found by a name pattern, plus
 * boost scenes and a win_pay group that holds a fader, payout text and a collect button.
 * PostInitialize must run first to build the action launcher, the fader and the node references.
 * InitializeForDisplay or InitializeForWin then fills the point list that IncrementProgressAsync
 * indexes. A bonus-win step fades in the payout group and waits for collect, while any other step
 * closes the popup at once. After collect or AnimateWinAsync the close button appears, and
 * WaitForClose ends the popup after CloseDuration unless it was disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot166;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;
using XLog;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
	[SlotResource("slot/popups/progress_map/scene.object")]
	public class Slot166ProgressMapPopup : PopupV3Layout<Unit>
	{
		/// <summary>
		/// Pause used before and after a point's win animation, and between stages of the wheel
		/// sequence in GetWinAnimation.
		/// </summary>
		private const int StartDuration = 1000;
		/// <summary>
		/// Delay before WaitForClose closes the popup on its own.
		/// </summary>
		private const int CloseDuration = 6000;

		private const string CurrentState = "current";

		private ScatterPopupConfigurationDto _initDto;
		private ActionLauncher _actionLauncher;
		private IFaderObject _fader;

		/// <summary>
		/// Rebuilt on each InitializePoints call and indexed by point number in
		/// IncrementProgressAsync, so it stays null until an InitializeFor method runs.
		/// </summary>
		private IList<ControlNode> _points;
		private BitmapTextNode _winTexts;

		private ControlNode _additionObjects;
		private ControlNode _bgSound;

		private ButtonNode _collectButton;
		private ButtonNode _closeButton;

		private static readonly Logger Log = LogManager.Default.GetLogger("Slot166ProgressMapPopup");

		public Slot166ProgressMapPopup(ContainerNode node) : base(node) { }

		/// <summary>
		/// Must be called before any other member: it stores the DTO whose ButtonNamePattern
		/// locates the points, and the launcher tied to tokenSource that runs every fade and wheel
		/// action.
		/// </summary>
		public void PostInitialize(CancellationTokenSource tokenSource, ScatterPopupConfigurationDto dto) {
			_initDto = dto;
			_actionLauncher = new ActionLauncher(Game.FramePulse, tokenSource);
			_fader = new FaderSceneNode(Game);

			InitiliazeComponents();
		}

		public void InitializeForDisplay(int currentPoint, IList<BonusBoostItem> boosts) {
			// Points before currentPoint are shown as reached; for example currentPoint 3 shows
			// points 0, 1 and 2, and currentPoint 0 passes -1 and shows none.
			InitializePoints(currentPoint - 1);
			InitializeBoosts(boosts);

			// ElementAtOrDefault yields null when currentPoint is past the last point, so the
			// current marker is then skipped.
			var point = _points.ElementAtOrDefault(currentPoint);
			if(point != null) {
				point.Initialize();
				point.PostStateMachineEvent(CurrentState);
			}
		}

		/// <summary>
		/// Unlike InitializeForDisplay, no point gets the current state, and the close button stays
		/// hidden until AnimateWinAsync or collect posts up.
		/// </summary>
		public void InitializeForWin(int currentPoint, IList<BonusBoostItem> boosts) {
			_closeButton.PostStateMachineEvent("hide");

			InitializePoints(currentPoint - 1);
			InitializeBoosts(boosts);
		}

		private void InitiliazeComponents() {
			_additionObjects = BfSearch<ControlNode>("win_pay");
			_bgSound = BfSearch<ControlNode>("bg_map_sound");
			_winTexts = _additionObjects.BfSearch<BitmapTextNode>("pay_text");

			// The fader is placed inside the win_pay group, so its show and hide fades run with
			// that group.
			_additionObjects.AddChild(_fader.FaderObject);
			InitializeButtons();
		}

		private void InitializeButtons() {
			_closeButton = BfSearch<ButtonNode>("close");
			_closeButton.Initialize();
			_closeButton.Clicked += OnFinished;

			_collectButton = _additionObjects.BfSearch<ButtonNode>("collect_button");
			_collectButton.Clicked += OnCollectButtonClicked;
		}

		private void InitializePoints(int index) {
			_points = new List<ControlNode>();
			var pointIndex = 0;
			// Probes names 0, 1, 2 and so on from ButtonNamePattern until a lookup returns null,
			// so the point count is whatever the scene holds and a gap in numbering ends the list
			// early.
			while(true) {
				var point = BfSearch<ControlNode>(string.Format(_initDto.ButtonNamePattern, pointIndex));
				if(point == null) {
					break;
				}
				point.Initialize();
				if(pointIndex <= index) {
					point.PostStateMachineEvent("show");
				}
				_points.Add(point);
				pointIndex++;
			}
		}

		/// <summary>
		/// Puts each owned boost's scene into its restore state; a boost with no matching scene is
		/// logged with its computed id and skipped.
		/// </summary>
		private void InitializeBoosts(IEnumerable<BonusBoostItem> boosts) {
			foreach(var item in boosts) {
				var boost = GetBoostScene(item);
				if(boost == null) {
					var id = Slot166BoostsHelper.GetBoostId(item.BoostType, item.BoostValue);
					Log.Error($"Scene is null. Type:{item.BoostType} Value:{item.BoostValue} SceneId:{id}");
					continue;
				}
				boost.Initialize();
				boost.PostStateMachineEvent("restore");
			}
		}

		private ControlNode GetBoostScene(BonusBoostItem boost) {
			var id = Slot166BoostsHelper.GetBoostId(boost.BoostType, boost.BoostValue);
			return BfSearch<ControlNode>(id);
		}

		/// <summary>
		/// Animates the reached point, then branches: a bonus win leaves the popup open on the
		/// payout until collect, and any other result closes it.
		/// </summary>
		public async Task IncrementProgressAsync(Slot166IncrementStepEvent message) {
			await IncrementProgressAsync(message.CurrentPoint);

			if(message.FeaturedType == FeaturedType.BonusWin) {
				_bgSound.PostStateMachineEvent("stop");
				_additionObjects.PostStateMachineEvent("show");
				await _actionLauncher.StartActionAsync(_fader.GetShowFadeAnimation());

				// The payout text is set only after the fade-in completes.
				_winTexts.TextRenderer.Text = message.WinAmount.ToCommaSeparatedString();
			} else {
				OnFinished();
			}
		}

		public async Task AnimateWinAsync(Slot166ShowWinEvent message) {
			
			_closeButton.PostStateMachineEvent("hide");

			// Without a current boost the wheel sequence is skipped, and only the close button and
			// the timer follow.
			if(message.CurrentBoost != null) {
				var intervalAction = GetWinAnimation(message);
				await _actionLauncher.StartActionAsync(intervalAction);
			}

			_closeButton.PostStateMachineEvent("up");
			WaitForClose();
		}

		private AbstractIntervalAction GetWinAnimation(Slot166ShowWinEvent message) {
			var boost = message.CurrentBoost;
			var wheels = BfSearch<ControlNode>("wheels_map");
			var id = Slot166BoostsHelper.GetBoostId(boost.BoostType, boost.BoostValue);
			var boostScene = BfSearch<ControlNode>(id);

			// Order matters: pause, open the wheels, stop the existing wheel boosts, animate the
			// won boost, pause, move the wheels back, then restore all wheel boosts including the
			// new one.
			return new SequenceInterval(
				new EmptyIntervalAction(StartDuration),
				wheels.PostStateMachineEventAndWait("show_wheels"),
				GetWheelsAnimation(message.Boosts, "stop"),
				boostScene.PostStateMachineEventAndWait("anim"),
				new EmptyIntervalAction(StartDuration),
				wheels.PostStateMachineEventAndWait("backward_wheels"),
				GetWheelsAnimation(message.Boosts.Concat(global::Slots.Common.Utils.TypeExtensions.ConvertToArray(boost)), "restore")
			);
		}

		private AbstractIntervalAction GetWheelsAnimation(IEnumerable<BonusBoostItem> boosts, string state) {
			// Non-wheel boosts are filtered out; each remaining boost becomes an instant action
			// that posts state to its scene, and all of them run in parallel, so an empty input
			// gives an empty ParallelInterval.
			var wheelsBoost = boosts
				.Where(boost => Slot166BoostsHelper.IsWheelBoost(boost.BoostType))
				.Select(boost => new FuncIntervalAction(() => {
					GetBoostScene(boost).PostStateMachineEvent(state);
				}, true)).ToList();

			return new ParallelInterval(wheelsBoost);
		}

		/// <summary>
		/// Reverses the bonus-win branch of IncrementProgressAsync: the background sound resumes,
		/// the payout group resets and fades out, then the close button and the auto-close start.
		/// </summary>
		private async void OnCollectButtonClicked() {
			_bgSound.PostStateMachineEvent("play");
			_additionObjects.PostStateMachineEvent("default");
			await _actionLauncher.StartActionAsync(_fader.GetHideFadeAnimation());
			_closeButton.PostStateMachineEvent("up");

			WaitForClose();
		}

		private void OnFinished() {
			_bgSound.PostStateMachineEvent("stop");
			Close();
		}

		/// <summary>
		/// Indexes the list built by an InitializeFor method; the point is reinitialized before its
		/// win event is awaited, with a pause on each side.
		/// </summary>
		private async Task IncrementProgressAsync(int currentPoint) {
			await GameTimer.Wait(StartDuration);

			var point = _points[currentPoint];
			point.Initialize();
			await point.PostStateMachineEventAsync("win");

			await GameTimer.Wait(StartDuration);
		}

		/// <summary>
		/// Fire-and-forget; the IsDisposed check keeps a popup that was disposed during the wait
		/// from running OnFinished.
		/// </summary>
		private async void WaitForClose() {
			await GameTimer.Wait(CloseDuration);

			if(!IsDisposed) {
				OnFinished();
			}
		}

		/// <summary>
		/// Disposes the action launcher created in PostInitialize before base cleanup.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				_actionLauncher.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
