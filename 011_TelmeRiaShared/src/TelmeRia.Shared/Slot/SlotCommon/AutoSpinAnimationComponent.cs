using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Shared.Slot.SlotCommon
{
    /// <summary>
    /// The spin logic with auto spins of the newer slots: when the balance is short of the bet, the bet goes down to what the
    /// balance pays (where the bet may change now) before the out of coins popup shows, and the max bet press spins with the
    /// max bet only where the slot lets it.
    /// </summary>
    public class AutoSpinAnimationComponent : AutoSpinGameLogicComponentListener
    {
        public AutoSpinAnimationComponent(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, IStageHolder stageHolder)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
        }

        /// <summary>Whether the bet may be changed now (a slot says no while its free spins or re-spins run).</summary>
        protected virtual bool IsAllowedToChangeBet => true;

        /// <summary>Whether the max bet press sets the max bet before the spin.</summary>
        protected virtual bool GetIsMaxBetPressed => true;

        protected override Task OnSpinAsync(CancellationToken token, bool isMaxBet)
        {
            return base.OnSpinAsync(token, isMaxBet && GetIsMaxBetPressed);
        }

        protected override async Task<bool> IsBalanceEnoughAsync(CancellationToken token, bool isMaxBet = false)
        {
            if (IsAllowedToChangeBet && !isMaxBet)
            {
                await DecreaseBetIfBalanceNotEnoughAsync(token);
            }

            return await base.IsBalanceEnoughAsync(token, isMaxBet);
        }

        // These slots' transitions take their animations from the animation components and workers (RegularSpinAnimationComponent
        // picks the auto spins' line animation itself); they have no action plan builder (DynamicGameStateMachineIocBuilder
        // removes it), so the auto spins' start and end leave the transitions as they are.
        protected override void CreateAutoSpinAnimation()
        {
        }

        protected override void CreateRegularSpinAnimation()
        {
        }

        /// <summary>Lowers the bet until the balance pays it; true when the balance pays the bet.</summary>
        protected virtual Task<bool> DecreaseBetIfBalanceNotEnoughAsync(CancellationToken token)
        {
            if (!GameFeatureManager.IsBalanceEnoughForSpin())
            {
                GameFeatureManager.FixFeature();
                MachineEnvironment.EventAggregator.SendMessageAsync(new BetEvents.BetChanged(GameFeatureManager.FeatureValue,
                    GameFeatureManager.TotalFeatureValue));
            }

            return Task.FromResult(GameFeatureManager.IsBalanceEnoughForSpin());
        }
    }
}
