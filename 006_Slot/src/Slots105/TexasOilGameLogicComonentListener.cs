/*
 * Adds a game 105 coin check in front of the inherited auto-spin balance check. If coins are below
 * the minimum feature times the line count, it raises out-of-coins and returns false without
 * calling the base. Otherwise the base decides.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Footer;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot105
{
    class TexasOilGameLogicComonentListener : AutoSpinGameLogicComponentListener
    {
        public TexasOilGameLogicComonentListener(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker, Slots.Common.IGameSession gameSession, IStageHolder stageHolder)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        { }

        protected override Task<bool> IsBalanceEnoughAsync(CancellationToken token, bool isMaxBet = false)
        {
            // For example, with a minimum feature of 1 and 20 lines, a balance of 19 fails here.
            if (GameSession.CurrentCoins < GameFeatureManager.MinFeature * GameFeatureManager.LinesCount)
            {
                RaiseOutOfCoinsAsync();
                return Task.FromResult(false);
            }

            return base.IsBalanceEnoughAsync(token, isMaxBet);
        }
    }
}
