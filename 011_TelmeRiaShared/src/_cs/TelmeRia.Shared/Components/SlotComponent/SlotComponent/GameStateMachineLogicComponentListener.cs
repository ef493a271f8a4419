/*
 * Starts and stops spins, charging the player only for paid spins. Outside the FreeSpin,
 * BeginFreeSpins and FreeSpinRecovery states, DoSpinAsync checks the balance and deducts the total
 * feature value. It then spins through the reels game if there is one, otherwise through the state
 * machine.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Components
{
    public class GameStateMachineLogicComponentListener : SpinGameLogicComponentListener
    {
        public GameStateMachineLogicComponentListener(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IStageHolder stageHolder)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
        }

        protected override async Task DoSpinAsync(CancellationToken token)
        {
            // a free spin (the first one is pressed from BeginFreeSpins, a recovered one from FreeSpinRecovery) costs nothing
            if (_gameStateMachine.GetActiveState()?.Id != "FreeSpin" && !_gameStateMachine.ActiveStateIs("BeginFreeSpins")
                && !_gameStateMachine.ActiveStateIs("FreeSpinRecovery"))
            {
                // An insufficient balance ends the call here, so no coins are taken and no spin
                // starts.
                if (!await IsBalanceEnoughAsync(token, false))
                    return;
                // The negative value deducts the spin cost from the session coins before the spin
                // begins.
                GameSession.AddToCoinsFromSlot(-GameFeatureManager.TotalFeatureValue);
            }

            if (_reelsGame != null)
            {
                _reelsGame.DoSpin();
            }
            else
            {
                _gameStateMachine.DoSpin();
            }
        }

        protected override void OnStopPressed()
        {
            _gameStateMachine.DoStop();
        }
    }
}
