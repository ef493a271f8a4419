/*
 * Wraps one progressive chest in the scene. At construction it stores the chest id, the bet id and
 * the bet value looked up from the bet manager, and finds the chest node, its prize text and its
 * animations. All animations are played through one action activator. Setting IsActive shows or
 * hides the chest node and, when set to true, plays the activation animation. EnableChest switches
 * between the static and dimmed animations.
 */
using TelmeRia.Shared.Managers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot179.Progressive
{
	internal class Slot179Chest
	{
		public int ChestId { get; }
		public int BetId { get; }
		public double Bet { get; }
		private readonly AbstractIntervalAction _activateAction;
		private readonly AbstractIntervalAction _dimmedAction;
		private readonly AbstractIntervalAction _resetAction;
		private readonly ActionActivator _actionActivator;
		private readonly ControlNode _chestScene;
		private bool _isActive;
		private readonly BitmapTextNode _prizeText;

		public bool IsActive { get { return _isActive; } 
			set
			{
				_isActive = value;
				_chestScene.Hidden = !value;
				if (value)
				{
					ActivateChest();
				}
			} }

		public Slot179Chest(int chestId, int betId, ControlNode chestHolder, GameFeatureManager betManager)
		{
			ChestId = chestId;
			BetId = betId;
			Bet = betManager.GetBetValue(betId);
			// The activation animation is found on the holder, while the other animations are
			// found on the chest node. Both names are keyed by chest id: chest 2 uses
			// progressive_chest_2 and the node chest_2.
			_activateAction = chestHolder.GetAnimation($"progressive_chest_{chestId}");
			_chestScene = chestHolder.FindById<ControlNode>($"chest_{chestId}");
			_prizeText = _chestScene.FindById<BitmapTextNode>("progress_txt");
			_dimmedAction = _chestScene.GetAnimation("dimmed");
			_resetAction = _chestScene.GetAnimation("static");
			_actionActivator = new ActionActivator(chestHolder.Game.FramePulse);
		}

		void ActivateChest()
		{
			_actionActivator.Action = _activateAction;
			_actionActivator.Start();
		}

		public void SetChestPrize(int prize)
		{
			// The prize is shown in shortened form through ToShortenedString with 3, 2, the
			// pattern #.# and the default rounding mode.
			_prizeText.TextRenderer.Text = Slots.Common.Utils.TypeExtensions.ToShortenedString(prize, 3, 2, "#.#", default(Slots.Common.Utils.TypeExtensions.RoundingMode));
		}

		public void EnableChest(bool enabled)
		{
			_actionActivator.Action = enabled ? _resetAction : _dimmedAction;
			_actionActivator.Start();
		}
	}
}
