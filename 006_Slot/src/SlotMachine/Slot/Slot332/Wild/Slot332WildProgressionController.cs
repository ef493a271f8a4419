/*
 * Writes counter values to every wild meter keyed in WildProgressTagsByTag, from one of three
 * sources. SetInitialProgression uses bet-specific progress for the current total feature value.
 * SetProgression uses the latest spin total, or the start-game value before any spin.
 * UpdateProgression uses bet-specific progress for a bet supplied by the caller. A bet with no
 * stored progress falls back to each wild's default value.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Wild.View;

namespace  TelmeRia.Slot.Slot.Slot332.Wild
{
    public class Slot332WildProgressionController
    {
        private readonly GameFeatureManager _featureManager;
        private readonly Slot332WildMetersController _wildMetersController;
        private readonly Slot332WildDataProvider _wildDataProvider;
        private readonly Slot332WildConfig _wildConfig;
        
        public Slot332WildProgressionController(
            GameFeatureManager featureManager,
            Slot332WildMetersController wildMetersController,
            Slot332WildDataProvider wildDataProvider,
            Slot332WildConfig wildConfig)
        {
            _featureManager = featureManager;
            _wildMetersController = wildMetersController;
            _wildDataProvider = wildDataProvider;
            _wildConfig = wildConfig;
        }

        public void SetInitialProgression()
        {
            foreach (var wildId in _wildConfig.WildProgressTagsByTag.Keys)
            {
                // Gives the same result as UpdateProgression called with the current total feature
                // value.
                _wildMetersController.SetWildCounter(wildId, _wildDataProvider.GetCurrentProgressByBet(_featureManager.TotalFeatureValue, wildId));
            }
        }

        public void SetProgression()
        {
            foreach (var wildId in _wildConfig.WildProgressTagsByTag.Keys)
            {
                // Unlike the other two methods, this ignores the bet and follows the latest
                // response.
                _wildMetersController.SetWildCounter(wildId, _wildDataProvider.GetCurrentProgressValue(wildId));
            }
        }

        public void UpdateProgression(long betValue)
        {
            foreach (var wildId in _wildConfig.WildProgressTagsByTag.Keys)
            {
                // The provider converts the bet to a string key and returns the default value for
                // an unseen bet.
                var currentProgress = _wildDataProvider.GetCurrentProgressByBet(betValue, wildId);
                _wildMetersController.SetWildCounter(wildId, currentProgress);
            }
        }
    }
}
