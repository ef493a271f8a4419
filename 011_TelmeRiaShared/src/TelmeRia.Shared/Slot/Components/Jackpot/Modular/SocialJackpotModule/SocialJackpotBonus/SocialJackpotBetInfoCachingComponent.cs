namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Slot.Components;
    using Monosyne.Fsm;

    /// <summary>
    /// Keeps the bet that the last spin was made with (total bet and the lowest max bet), taken as the spin request
    /// goes out, for a social jackpot won in an external bonus that the spin starts.
    /// </summary>
    public class SocialJackpotBetInfoCachingComponent : SlotComponent
    {
        private readonly ISocialJackpotBetInfoDataProvider _betInfoDataProvider;
        private readonly BaseState _makeRequest;

        public long TotalBetValue { get; private set; }

        public long MinMaxBetValue { get; private set; }

        public SocialJackpotBetInfoCachingComponent(ISocialJackpotBetInfoDataProvider betInfoDataProvider, IGameStateMachine stm)
        {
            _betInfoDataProvider = betInfoDataProvider;
            _makeRequest = stm.GetState<BaseState>("MakeRequest");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _makeRequest.Entered += CacheBetInfo;
        }

        public override void Unsubscribe()
        {
            _makeRequest.Entered -= CacheBetInfo;
            base.Unsubscribe();
        }

        private void CacheBetInfo()
        {
            TotalBetValue = _betInfoDataProvider.TotalBetValue;
            MinMaxBetValue = _betInfoDataProvider.MinMaxBetValue;
        }
    }
}
