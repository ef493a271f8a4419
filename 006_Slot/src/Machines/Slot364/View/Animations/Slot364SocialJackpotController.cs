/*
 * Presents a communal jackpot win in three steps. First the footer counts up to the total win
 * while the social jackpot item plays its win. Then a jackpot popup is shown, and it is hidden
 * once dismissed. ShowJackpotAsync drives the sequence, and AnimateFooterWin runs alongside the
 * item animation. The finally block stops the jackpot icon animations on every exit, whether the
 * sequence completes, is cancelled or returns early.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System;
	using Monosyne;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Threading;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
	using Slots.Common.Utils;
	using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
	using TelmeRia.Slot.Slot.Slot275.Jackpot;
	using TelmeRia.Slot.Footer;
	using Slots.Common;
	using Slots.Common.API.Model.Machine;
	using Slots.Common.Helpers;

	internal class Slot364SocialJackpotController
	{
		/// <summary>
		/// Count-up duration passed to the footer's digit animation.
		/// </summary>
		private const int WinAnimationDuration = 1500;
		/// <summary>
		/// Jackpot id put into the popup data. The popup controller hands it to the factory to pick
		/// which item to create.
		/// </summary>
		private const int MegaJackpotId = 2;

		private readonly ISocialJackpotItemController _socialJackpotItemController;
		private readonly ISocialJackpotItemAnticipationController _socialJackpotPanel;
		private readonly ISlot275JackpotPopupController _jackpotPopupController;
		private readonly ISlot275JackpotIconsController _jackpotIconsController;
		private readonly IResponseProvider<SpinResponse> _spinResponse;
		private readonly IFooterWithTotalWin _footerWithTotalWin;
		private readonly IFramePulse _framePulse;
		private readonly ISpinStopFooter _footer;

		public Slot364SocialJackpotController(
			ISocialJackpotItemController socialJackpotController,
			IResponseProvider<SpinResponse> spinResponse,
			ISocialJackpotItemAnticipationController socialJackpotPanel,
			IFooterWithTotalWin footerWithTotalWin,
			IFramePulse framePulse,
			ISpinStopFooter footer,
			ISlot275JackpotPopupController jackpotPopupController,
			ISlot275JackpotIconsController jackpotIconsController)
		{
			_socialJackpotItemController = socialJackpotController;
			_spinResponse = spinResponse;
			_socialJackpotPanel = socialJackpotPanel;
			_footerWithTotalWin = footerWithTotalWin;
			_framePulse = framePulse;
			_footer = footer;
			_jackpotPopupController = jackpotPopupController;
			_jackpotIconsController = jackpotIconsController;
		}

		public async Task ShowJackpotAsync(CancellationToken token)
		{
			try
			{
				if (!_spinResponse.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
				{
					return;
				}

				_footer.ToBusyStop();
				_socialJackpotPanel.Disable();

				// First throws when the response has the feature flag but no social jackpot
				// feature entries. That exception is not caught here.
				var socialJackpotFeature = _spinResponse.Current.GetSocialJackpotFeatures().First();
				// The jackpot win is floored to a whole amount and subtracted from FreeSpinsAmount
				// to give the footer's starting value. Example: FreeSpinsAmount 5000 and
				// JackpotWin 1200.7 give jpWin 1200 and footerSpinWin 3800, so the footer counts
				// from 3800 up to 5000.
				long jpWin = (long)Math.Floor(socialJackpotFeature.JackpotWin);
				long winAmount = (long)_spinResponse.Current.FreeSpinsAmount;
				long footerSpinWin = winAmount - jpWin;
				var data = new Slot275JackpotData(MegaJackpotId, jpWin);
				
				_jackpotIconsController.StartAnimations();
				
				// The footer count-up and the item's win animation run together, and the popup
				// waits until both have finished.
				await Task.WhenAll(
					this.AnimateFooterWin(footerSpinWin, winAmount, token),
					_socialJackpotItemController.PlayCurrentWinAsync(jpWin, token));
				// The show call completes only after the popup is dismissed or its idle state
				// ends, so the hide follows the dismissal.
				await _jackpotPopupController.ShowJackpotPopupAsync(data, token);
				await _jackpotPopupController.HideJackpotPopupAsync(token);
			}
			catch (OperationCanceledException)
			{
				// Cancellation is swallowed, so the caller gets a completed task.
				return;
			}
			finally
			{
				_jackpotIconsController.StopAnimations();
			}
		}
		
		private async Task AnimateFooterWin(long currentWin, long totalWin, CancellationToken token)
		{
			try
			{
				// When the token is already cancelled, the count-up is skipped, but finally still
				// writes the total.
				if (token.IsCancellationRequested)
				{
					return;
				}
				
				// Shows the amount before the jackpot as the starting point of the count-up.
				_footerWithTotalWin.SetWin(0, currentWin);

				var action = _footerWithTotalWin.TotalWinText.GetAnimateTextLabelDigitAction(totalWin, WinAnimationDuration);
				if (action != null)
				{
					// With no action there is no count-up, and the total is written in finally.
					await _framePulse.StartActionSafeAsync(action, token).WithCancellation(token);
				}
			}
			catch (OperationCanceledException)
			{
				return;
			}
			finally
			{
				// Runs on completion, early return and cancellation, so every exit leaves the
				// footer on the full total win.
				_footerWithTotalWin.SetWin(0, totalWin);
			}
		}
	}
}
