/*
 * Animates the Sherlock and Irene icons that walk over the reels during the walking wild feature,
 * plus collision icons where they meet. Initialize builds three icon controllers and a sound
 * controller under the scene node with the given id, and must run before any handler fires. On
 * MakeRequest, positions recorded from the last response are animated away and cleared, collisions
 * are read from the new response, and new sticky positions are recorded. Run, or a one-shot timer
 * when collisions exist, then redraws the icons. Both position lists are shared state and are
 * cleared again on End.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot182.Bugs;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	internal abstract class Slot214WalkingWildComponentBase : ListenerSlotComponent, IRunnerComponent, IListener<End> {
		private readonly string _sceneId;
		private readonly int _collideIconId;
		private readonly int _moveToCollideDelay;
		private readonly IActivityEngineDetector _detector;
		private Slot214FeatureSoundsController _soundController;

		private IMovableIconsController _sherlockIconsController;
		private IMovableIconsController _ireneIconsController;
		private IMovableIconsController _bothIconsController;
		private GameTimer _timer;
		private readonly ReplaceableIconFactory _iconFactory = new ReplaceableIconFactory(10);
		/// <summary>
		/// Board positions (reel + 10 × row) of stickies drawn as each character. A position can
		/// appear in both lists.
		/// </summary>
		private readonly IList<int> _sherlockIconsOnReels = new List<int>();
		private readonly IList<int> _ireneIconsOnReels = new List<int>();
		/// <summary>
		/// Collision icons from the latest response, kept until the next MakeRequest hides them.
		/// </summary>
		private IList<ReplaceableIcon> _collides = new List<ReplaceableIcon>();

		public Slot214WalkingWildComponentBase(string sceneId, IActivityEngineDetector detector, int collideIconId,
			int moveToCollideDelay) {
			_sceneId = sceneId;
			_detector = detector;
			_collideIconId = collideIconId;
			_moveToCollideDelay = moveToCollideDelay;
		}

		public override void Initialize() {
			var root = MachineEnvironment.SlotScene.FindById<ContainerNode>(_sceneId);
			
			_sherlockIconsController = new SherlockIconsController(root, new CharacterNameConvention("sherlock"));
			_sherlockIconsController.Initialize();
			_ireneIconsController = new IreneIconsController(root, new CharacterNameConvention("irene"));
			_ireneIconsController.Initialize();
			_bothIconsController = new SherlockIconsController(root, new CharacterNameConvention("collision"));
			_bothIconsController.Initialize();
			
			_soundController = new Slot214FeatureSoundsController(root);
		}

		public override void Subscribe() {
			base.Subscribe();
			GameStateMachine.InitGame.ParamedEntered += OnInitGame;
			GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
		}

		public override void Unsubscribe() {
			if (GameStateMachine != null) {
				GameStateMachine.InitGame.ParamedEntered -= OnInitGame;
				GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
			}
			base.Unsubscribe();
		}

		public bool IsActive(List<int> stickies) {
			return stickies.Count > 0;
		}

		private void OnInitGame(SpinResponse current, SpinResponse previous) {
			// On game load, icons are only redrawn, not moved, and only when the response has
			// stickies and the detector is active.
			if (!IsActive(current.StickyIndexes) || !_detector.IsActive(current.ViewReels, current, previous)) {
				return;
			}

			FillCharacterIcons(current);
			ShowCharacterIcons();
		}

		private void OnMakeRequest(SpinResponse current, SpinResponse previous) {
			if (!_detector.IsActive(current.ViewReels, current, previous)) {
				return;
			}

			// The previous spin's collisions are hidden before the lists are reused.
			HideCollideIcons();
			if (!_sherlockIconsOnReels.IsNullOrEmpty() || !_ireneIconsOnReels.IsNullOrEmpty()) {
				_soundController.PlayMoveSound();
			}
			
			// Moving clears each list, so the move sound check above has to come first.
			MoveCharacterIcons(_sherlockIconsController, _sherlockIconsOnReels);
			MoveCharacterIcons(_ireneIconsController, _ireneIconsOnReels);
			// A non-empty result hands the redraw to the timer instead of Run.
			_collides = CurrentResponse.FindIcons(_collideIconId).Select(x => _iconFactory.Create(x, _collideIconId)).ToList();
			
			if (!_collides.IsNullOrEmpty()) {
				CreateTimer();
			}

			// The lists are refilled from the new response so that Run or the timer can draw them.
			if (IsActive(current.StickyIndexes)) {
				FillCharacterIcons(current);
			}
		}

		public void Run(Awaiter<bool> awaiter) {
			if (!_detector.IsActive(CurrentResponse.ViewReels, CurrentResponse, PreviousResponse)) {
				return;
			}

			// The start sound plays only on the spin where ReSpinCount goes from 0 to above 0.
			if (CurrentResponse.ReSpinCount > 0 && PreviousResponse.ReSpinCount == 0) {
				_soundController.PlayFeatureStartSound();
			}
			
			// When there are collisions, the redraw waits for ShowCollideIcons after the delay.
			if (_collides.IsNullOrEmpty()) {
				RefreshCharacterIcons();
			}
		}

		private void RefreshCharacterIcons() {
			HideCharacterIcons();
			ShowCharacterIcons();
		}
		
		private void CreateTimer() {
			_timer = new GameTimer(_moveToCollideDelay, MachineEnvironment.Game.FramePulse, GameTimer.TimerMode.Once);
			_timer.Elapsed += ShowCollideIcons;
		}
		
		private void ShowCollideIcons() {
			// Detaches itself so the one-shot timer keeps no reference to this handler.
			_timer.Elapsed -= ShowCollideIcons;
			RefreshCharacterIcons();
			_soundController.PlayCollisionSound();
			foreach (var collide in _collides) {
				_bothIconsController.ShowChangeAnimation(collide);
			}
		}
		
		private void HideCollideIcons() {
			foreach (var collide in _collides) {
				_bothIconsController.HideIconOnPosition(collide.Position);
			}
		}
		
		private void FillCharacterIcons(SpinResponse response) {
			foreach (int index in response.StickyIndexes) {
				// Sherlock backgrounds go to the Sherlock list and woman or Irene backgrounds go
				// to the Irene list. Any other sticky icon goes to both lists.
				if (IsCharacterIcon(response.ViewReels, index, new[] { (int)Slot214.SlotIcons.SherlockBackgroundTransparent, (int)Slot214.SlotIcons.SherlockBackground })) {
					_sherlockIconsOnReels.Add(index);
				} else if (IsCharacterIcon(response.ViewReels, index, new[] { (int)Slot214.SlotIcons.WomanBackground, (int)Slot214.SlotIcons.IreneBackground })) {
					_ireneIconsOnReels.Add(index);
				} else {
					_sherlockIconsOnReels.Add(index);
					_ireneIconsOnReels.Add(index);
				}
			}
		}
		
		private bool IsCharacterIcon(List<List<int>> icons, int position, IEnumerable<int> characterIconIds) {
			// position % 10 picks the reel and position / 10 picks the row, so position 23 reads
			// reel 3, row 2.
			return characterIconIds.Contains(icons[position % 10][position / 10]);
		}
		
		private void MoveCharacterIcons(IMovableIconsController controller, IList<int> icons) {
			foreach (int icon in icons) {
				controller.ShowMoveAnimation(icon);
			}
			// The leave animation gets the whole list before the list is cleared.
			controller.ShowLeaveAnimation(icons);
			icons.Clear();
		}
		
		private void ShowCharacterIcons() {
			var collidesIds = _collides.Select(x => x.Position).ToList();
			// Positions that hold a collision are not drawn as a character. For example, stickies
			// {4, 12} with a collision at 12 draw only position 4.
			_sherlockIconsController.ShowIconsOnPosition(_sherlockIconsOnReels.Except(collidesIds).ToList());
			_ireneIconsController.ShowIconsOnPosition(_ireneIconsOnReels.Except(collidesIds).ToList());
		}

		private void HideCharacterIcons() {
			// Hides all 30 positions on both controllers, whatever was shown before.
			for (int i = 0; i < 30; i++) {
				_sherlockIconsController.HideIconOnPosition(i);
				_ireneIconsController.HideIconOnPosition(i);
			}
		}

		/// <summary>
		/// Clears the lists so the next feature starts empty; icons already on screen are not
		/// hidden here.
		/// </summary>
		public void Handle(End message) {
			RemoveIcons();
		}

		private void RemoveIcons() {
			_sherlockIconsOnReels.Clear();
			_ireneIconsOnReels.Clear();
		}

		public override void Deinitialize() {
			// Stops a collision timer that is still pending.
			_timer?.Stop();
			base.Deinitialize();
		}
	}
}
