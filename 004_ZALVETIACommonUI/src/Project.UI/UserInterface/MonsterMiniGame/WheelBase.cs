/*
 * Runs two linked wheels, each driven by its own WheelController: a prize wheel turning right and
 * a weapon wheel turning left. Subclasses must set PrizeWheel and WeaponWheel before OnInitialize
 * builds the controllers from their transforms and segment counts. InitializeWheel then fills the
 * per-segment prize states, shot counts and shot types. StartRotateWheel spins both wheels.
 * StopRotateWheel stops them either one after the other or together, and the final stop callback
 * plays the subclass animation, raises WheelRotationStopped and resets both controllers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Wheel;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.GuardianGame;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.MonsterMiniGame {

	public abstract class WheelBase : UiControl {
		private WheelController _prizeWheelController;
		private WheelController _weaponWheelController;
		/// <summary>
		/// Set by StopRotateWheel and read later by the stop callbacks, so the prize wheel lands on
		/// the same segment index as the weapon wheel.
		/// </summary>
		private int _targetSegment;
		private bool _isStoppedByButton;
		
		public abstract AbstractNode WheelNode { get; }
		
		protected PrizeWheel PrizeWheel { get; set; }
		protected WeaponWheel WeaponWheel { get; set; }
		
		public event Action WheelRotationStopped;

		protected WheelBase(AbstractNode rootNode) : base(rootNode) { }

		protected override void OnInitialize() {
			base.OnInitialize();
			_prizeWheelController = new WheelController(Game, PrizeWheel.Node.TransformModel, PrizeWheel.Wedges.Count, WheelDirection.Right);
			_weaponWheelController = new WheelController(Game, WeaponWheel.Node.TransformModel, WeaponWheel.SegmentNodes.Count, WheelDirection.Left);
		}
		
		public void InitializeWheel(WheelInfo wheelInfo, GuardianNameType guardianNameType, int promotionMultiplier) {
			// Indexes PrizeStates and SegmentNodes by the SegmentsInfo position, so both lists
			// need at least as many entries as SegmentsInfo.
			for (var i = 0; i < wheelInfo.SegmentsInfo.Count; i++) {
				if (wheelInfo.SegmentsInfo[i].WithBenefit) {
					PrizeWheel.PrizeStates[i]();
				}
				// Multipliers of 1 or less count as 1. For example, WeaponCount 3 with multiplier
				// 2 shows "6", and with multiplier 0 shows "3".
				WeaponWheel.SegmentNodes[i].ShotCounTextNode.TextRenderer.Text = (wheelInfo.SegmentsInfo[i].WeaponCount * (promotionMultiplier > 1 ? promotionMultiplier : 1)).ToString();

				// A guardian type with no registered action leaves that segment's shot type as it
				// was.
				if (WeaponWheel.SegmentNodes[i].ShotTypeStates.ContainsKey(guardianNameType)) {
					WeaponWheel.SegmentNodes[i].ShotTypeStates[guardianNameType]();
				}
			}
		}
		
		public void StartRotateWheel() {
			_prizeWheelController.Run();
			_prizeWheelController.StartRotationWheel();
			
			_weaponWheelController.NewSegment += NewWheelSegment;
			_weaponWheelController.Run();
			_weaponWheelController.StartRotationWheel();
		}
		
		//second step - Weapon wheel stopring logic
		private async void WeaponWheelStopped() {
			// Detaches itself so the prize-wheel stop below runs once per weapon-wheel stop.
			_weaponWheelController.WheelStopped -= WeaponWheelStopped;
			// A stop that is not button-driven waits 500 on the game timer, which staggers the two
			// wheels' stops.
			if (!_isStoppedByButton) {
				await GameTimer.Wait(500, FramePulse);
			}
			_prizeWheelController.Stop(_targetSegment, PrizeWheel.GetTargetAngle(_targetSegment), _isStoppedByButton);
		}
		
		/// <summary>
		/// Runs from the prize controller in one-by-one mode and from the weapon controller
		/// otherwise. It awaits the subclass animation before raising the event, then reinitializes
		/// both controllers for the next spin.
		/// </summary>
		private async void WheelStopped() {
			await ShowSpotedAnimation();
			WheelRotationStopped?.Invoke();
			_prizeWheelController.WheelStopped -= WheelStopped;
			_weaponWheelController.WheelStopped -= WheelStopped;
			
			_prizeWheelController.Reinitialize();
			_weaponWheelController.Reinitialize();
		}
		
		private void NewWheelSegment(float angle) {
		}
		
		protected abstract Task ShowSpotedAnimation();

		public void StopRotateWheel(int targetSegmentId, bool isStoppedByButton, bool stopOneByOne = true) {
			_targetSegment = targetSegmentId;
			_isStoppedByButton = isStoppedByButton;
			
			if (stopOneByOne) {
				_prizeWheelController.WheelStopped += WheelStopped;
				_weaponWheelController.WheelStopped += WeaponWheelStopped;
				_weaponWheelController.Stop(_targetSegment, WeaponWheel.GetTargetAngle(_targetSegment), _isStoppedByButton);
				return;
			}
			// In simultaneous mode only the weapon wheel's stop raises the final callback.
			_weaponWheelController.WheelStopped += WheelStopped;
			
			_prizeWheelController.Stop(_targetSegment, PrizeWheel.GetTargetAngle(_targetSegment), _isStoppedByButton);
			_weaponWheelController.Stop(_targetSegment, WeaponWheel.GetTargetAngle(_targetSegment), _isStoppedByButton);
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing) {
				_prizeWheelController.WheelStopped -= WheelStopped;
				_weaponWheelController.WheelStopped -= WheelStopped;
				_weaponWheelController.NewSegment -= NewWheelSegment;
				_prizeWheelController?.Dispose();
				_weaponWheelController?.Dispose();
			}

			base.Dispose(disposing);
		}
	}
	
	public class PrizeWheel {
		public AbstractNode Node { get; set; }
		public IList<ControlNode> Wedges { get; set; } = new List<ControlNode>();
		public IList<ControlNode> PrizeNodes { get; set; } = new List<ControlNode>();
		public IList<Action> PrizeStates { get; } = new List<Action>();

		/// <summary>
		/// The wedge's own rotation angle is the stop target, so segmentId must be a valid index
		/// into Wedges.
		/// </summary>
		public float GetTargetAngle(int segmentId) {
			return Wedges[segmentId].TransformModel.Angle;
		}
	}
	
	public class WeaponWheel {
		public AbstractNode Node { get; set; }
		public IList<WeaponWheelSegmentNode> SegmentNodes = new List<WeaponWheelSegmentNode>();

		public float GetTargetAngle(int segmentId) {
			return SegmentNodes[segmentId].WedgeNode.TransformModel.Angle;
		}
	}

	public class WeaponWheelSegmentNode {
		public ControlNode WedgeNode { get; set; }
		public MultilineBitmapTextNode ShotCounTextNode { get; set; }
		public IDictionary<GuardianNameType, Action> ShotTypeStates = new Dictionary<GuardianNameType, Action>();
	}
}
