/*
 * Handles the spin button for this machine on top of the shared auto-spin component. A pending
 * respin skips the base spin flow and stops auto-spin. Bet changes are blocked while any free
 * spins or respins remain. Before the base balance check, the coin balance may be refreshed from
 * the lobby's user info, when the feature manager reports enough balance but the session's server
 * balance is below the total feature value.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Dev;
using Monosyne.Scene.Managers;
using Slots.Common;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.Machines;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.Components
{
    public class Slot390SpinGameLogicComponentListener : AutoSpinAnimationComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotRequestFacade _slotRequestFacade;

        private readonly Slots.Common.Lobby.ILobbyService _lobbyService;

        protected override bool IsAllowedToChangeBet => _responseProvider.Current.CurrentFreeSpins == 0 && _responseProvider.Current.ReSpinCount == 0;

        public Slot390SpinGameLogicComponentListener(
            FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, 
            IStageHolder stageHolder,
            IResponseProvider<SpinResponse> responseProvider,
            ISlotRequestFacade slotRequestFacade,
            Slots.Common.Lobby.ILobbyService lobbyService)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _responseProvider = responseProvider;
            _slotRequestFacade = slotRequestFacade;
            _lobbyService = lobbyService;
        }

        /// <summary>
        /// With respins left, the auto-spin counter is zeroed and auto-spin is stopped. The spin
        /// then goes straight to the reels game if one is set, otherwise to the game state machine,
        /// without the base flow.
        /// </summary>
        protected override async Task DoSpinAsync(CancellationToken token)
        {
            if (_responseProvider.Current.ReSpinCount > 0)
            {
                _autoSpinCounter = 0;
                StopAutoSpin();
                if (_reelsGame != null)
                {
                    _reelsGame.DoSpin();
                }
                else
                {
                    _gameStateMachine.DoSpin();
                }
            }
            else
            {
                await base.DoSpinAsync(token);
            }
        }
        
        protected override async Task<bool> DecreaseBetIfBalanceNotEnoughAsync(CancellationToken token)
        {
            // The refresh runs only when the two checks disagree: the feature manager says the
            // balance is enough, but the session's server balance is below the total feature
            // value.
            if (GameFeatureManager.IsBalanceEnoughForSpin() &&
                GameSession.ServerBalance.Balance < GameFeatureManager.TotalFeatureValue)
            {
                await FixCurrentCoinsAsync(token);
            }
            
            return await base.DecreaseBetIfBalanceNotEnoughAsync(token);
        }

        private async Task FixCurrentCoinsAsync(CancellationToken token)
        {
            // A cancellation through the token ends the call quietly. Any other exception is
            // logged, and the session coins stay as they were.
            try
            {
                var result = await _slotRequestFacade.CallAndRepeatWhileFails(() => _lobbyService.GetUserInfoAsync(true), token);

                // The fetched balance is added to the session's coins rather than assigned. If the
                // result, its userStatus or its balanceInCoins is null, nothing is added.
                if(result?.userStatus?.balanceInCoins != null)
                    GameSession.AddToCoinsFromSlot((long)result.userStatus.balanceInCoins);
            }
            catch (OperationCanceledException){ }
            catch (Exception e)
            {
                Log.Error("Something went wrong when trying to get the user info.", e);
            }
        }
    }
}
