namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
    using TelmeRia.Slot.Components;
    using Monosyne.Fsm;

    /// <summary>
    /// Keeps the last social jackpot bonus that a spin answer brought (taken as the reels stop), for a social jackpot won
    /// in an external bonus that the spin starts, whose own answers carry none.
    /// </summary>
    public class SocialJackpotBonusDataCachingComponent : SlotComponent
    {
        private readonly ISocialJackpotBonusProvider _bonusProvider;
        private readonly BaseState _stop;

        public CommunalJackpotsBonusModel BonusModel { get; private set; }

        public SocialJackpotBonusDataCachingComponent(ISocialJackpotBonusProvider bonusProvider, IGameStateMachine stm)
        {
            _bonusProvider = bonusProvider;
            _stop = stm.GetState<BaseState>("Stop");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stop.Entered += CacheBonusData;
        }

        public override void Unsubscribe()
        {
            _stop.Entered -= CacheBonusData;
            base.Unsubscribe();
        }

        private void CacheBonusData()
        {
            if (_bonusProvider.IsSocialJackpotBonusExist)
            {
                BonusModel = _bonusProvider.GetSocialJackpotBonusModel();
            }
        }
    }
}
