/*
 * Supplies the display state and the prize amount for a frenzy icon, given its drawable index. The
 * state comes from the jackpot icon-to-state mapping, with "coins" as the fallback. The price is
 * the social jackpot win of the current spin if that applies; otherwise the start-game paytable
 * prize scaled by the bet feature value; otherwise zero.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Provider;

namespace TelmeRia.Slot.Slot.Slot340.Slot340Frenzy
{
    public class Slot340CollectableFrenzyIconViewProvider : ICollectableFrenzyIconViewProvider
    {
        private readonly Slot340MainConfig _mainConfig;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot340JackpotsConfig _jackpotsConfig;
        private readonly IBetManagerProvider _betManagerProvider;

        public Slot340CollectableFrenzyIconViewProvider(Slot340MainConfig mainConfig,
            IStartGameResponseProvider startGameResponseProvider, IBetManagerProvider betManagerProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot340JackpotsConfig jackpotsConfig)
        {
            _mainConfig = mainConfig;
            _startGameResponseProvider = startGameResponseProvider;
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
            _jackpotsConfig = jackpotsConfig;
        }

        public string GetState(int drawableIndex)
        {
            // Any index absent from the mapping reads as "coins".
            return !_mainConfig.JackpotsConfig.IconToStateMapping.ContainsKey(drawableIndex)
                ? "coins"
                : _mainConfig.JackpotsConfig.IconToStateMapping[drawableIndex];
        }

        public long GetPrice(int drawableIndex)
        {
            if (IsSocialJp(drawableIndex))
                return (long) _responseProvider.Current.GetSocialJackpotFeature().JackpotWin;

            // Only the first prize counts: with Prizes {5, 10} and a feature value of 100, the
            // price is 500.
            if (_startGameResponseProvider.Response.Paytable.TryGetValue(drawableIndex, out var paytableItem))
                return paytableItem.Prizes.FirstOrDefault() * _betManagerProvider.BetManager.FeatureValue;

            return 0;
        }

        private bool IsSocialJp(int drawableIndex)
        {
            // Both conditions must hold: a listed social jackpot id still falls through to the
            // paytable when the current spin has no communal jackpot feature.
            return _responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE") &&
                   _jackpotsConfig.SocialJackpotsIds.Contains(drawableIndex);
        }
    }
}
