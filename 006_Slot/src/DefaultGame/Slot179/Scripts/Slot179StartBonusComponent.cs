/*
 * Starts bonus mini-games. It fetches the start response through the shared request helper and
 * asks for a cleared screen when the game starts beyond round 0.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot179.Progressive;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179StartBonusComponent : ProgressiveStateMachineStartBonusComponent
	{
		private readonly Slot179RequestHelperComponent _requestHelper;
		public Slot179StartBonusComponent(IGameService gameService, Slot179RequestHelperComponent requestHelper) : base(gameService, false)
		{
			_requestHelper = requestHelper;
		}
		protected override Task<StartGameResponse> GetStartGameResponse()
		{
			return _requestHelper.GetStartGameResponseAsync();
		}
		protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
		{
			var startParams = base.GetStartParams(isRestored);
			// ClearScreen is set only when StartRound is above 0. A game starting at round 0 keeps
			// the base value.
			if (startParams.StartRound > 0)
			{
				startParams.ClearScreen = true;
			}

			return startParams;
		}
	}
}
