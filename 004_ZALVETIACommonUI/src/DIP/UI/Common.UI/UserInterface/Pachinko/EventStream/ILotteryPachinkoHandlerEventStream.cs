/*
 * Event stream for the pachinko lottery. Its impression calls carry success flags, a failed open
 * takes a message and an optional stack trace that defaults to null, the win dialog takes the
 * dropped ball, and an upgrade click takes a range.
 */
using ZALVETIA.Common.Model.Pachinko;

namespace ZALVETIA.Common.UI.UserInterface.Pachinko.EventStream
{
	public interface ILotteryPachinkoHandlerEventStream
	{
		void BallEligibilityImpression(bool isSuccess);
		void ToolTipClick();
		void ToolTipImpression(bool isSuccess);
		void PachinkoSuccessOpenImpression();
		void PachinkoFailedOpenImpression(string message, string stackTrace = null);
		void PachinkoWinDialogImpression(DropBallDto ballDto, bool isSuccess);
		void PachinkoMachineToolTipClicks();
		void UpgradeButtonClicked(int range);
		void TreasurePearlInfo(string message);
	}
}
