/*
 * Builds the start parameters for this machine's bonus mini-game. GetStartParams fills a
 * StartParams14 from the stored game response, the feature manager, the game info and the slot
 * params, and GetBonusGameInfos picks the bonus lobby list.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot14
{
	internal class Slot14StartBonusComponent : StateMachineStartBonusComponent
	{
		public Slot14StartBonusComponent(IGameService gameService, bool isClearScreen = true)
			: base(gameService, isClearScreen)
		{
		}

		protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
		{
			return new StartParams14
			{
				IsRestored = isRestored,
				ClearScreen = _isClearScreen,
				StartRound = _responseWrapper.GameResponse.bonusLevel,
				LinesCount = _gameFeatureManager.LinesCount,
				SubGameId = _gameInfo.gameSubTypeId,
				BonusLobbyInfo = GetBonusGameInfos(),
				RestoreSubGameId = _responseWrapper.GameResponse.lastSpinResult.bonusChoosenRoom,
				UserLevel = _responseWrapper.GameResponse.userLevel.level,
				ShowFooter = base.MachineEnvironment.SlotParams.ShowFooterInMiniGame
			};
		}

		private List<BonusGameInfo> GetBonusGameInfos()
		{
			// Prefers the lobby info from the current spin result; otherwise it falls back to the
			// last spin result in the game response, and returns null when that result is null.
			if (_responseWrapper.SpinResult != null && _responseWrapper.SpinResult.bonusLobbyInfo != null)
			{
				return _responseWrapper.SpinResult.bonusLobbyInfo.bonusGameInfo;
			}
			return _responseWrapper.GameResponse.lastSpinResult?.bonusLobbyInfo.bonusGameInfo;
		}
	}
}
