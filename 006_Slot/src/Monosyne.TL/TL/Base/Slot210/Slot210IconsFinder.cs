/*
 * Win-line icon finder that also treats a spin as having no win while the current or previous
 * response has free spins left. A missing previous response compares as false.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.Slot.Slot210
{
	internal class Slot210IconsFinder : Slot134IconsInWinLinesFinder
	{
		protected SpinResponse PreviousResponse => _gameStateMachine.MakeRequest.PreviousResponse;

		protected override bool IsNoWin => base.IsNoWin || Response.CurrentFreeSpins > 0 ||
		                                   PreviousResponse?.CurrentFreeSpins > 0;
	}
}
