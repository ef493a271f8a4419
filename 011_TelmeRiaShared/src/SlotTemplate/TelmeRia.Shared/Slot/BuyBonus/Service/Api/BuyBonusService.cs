namespace TelmeRia.Shared.Slot.BuyBonus.Service.Api
{
    using System.Threading.Tasks;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Maas.Request;
    using TelmeRia.Shared.Maas.Services;

    /// <summary>
    /// Buys the bonus at a bet: asks the bet service for the bet's token, sends the purchase under the
    /// route's request guid and converts the server's answer into the machine's spin model.
    /// </summary>
    public class BuyBonusService<TIn, TOut> : IBuyBonusService<TIn, TOut>
        where TIn : class
        where TOut : class
    {
        private const string BuyBonusRoute = "buyBonus";

        private readonly IProvider<TIn, TOut> _provider;
        private readonly IRequestGuidManager _guidManager;
        private readonly IBuyBonusApi _buyBonusApi;
        private readonly IMaasBetService _betService;

        public BuyBonusService(IProvider<TIn, TOut> provider, IRequestGuidManager guidManager,
            IBuyBonusApi buyBonusApi, IMaasBetService betService)
        {
            _provider = provider;
            _guidManager = guidManager;
            _buyBonusApi = buyBonusApi;
            _betService = betService;
        }

        public async Task<TOut> BuyBonusAsync(long betValue)
        {
            var betToken = await _betService.GetBetTokenAsync(betValue);
            var requestGuid = _guidManager.GetOrCreate(BuyBonusRoute).ToString();
            var dto = await _buyBonusApi.BuyBonusAsync<TIn>(betToken, requestGuid);
            _guidManager.Clear(BuyBonusRoute);
            return _provider.ConvertObject(dto);
        }
    }
}
