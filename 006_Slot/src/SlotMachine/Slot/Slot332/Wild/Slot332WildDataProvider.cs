/*
 * Reads wild meter progress from server responses, mapping each wild id to its progress tag
 * through WildProgressTagsByTag. Values come from the current spin response when there is one, and
 * otherwise from the start-game response, which also holds the initial and default states.
 * Bet-specific progress is keyed by the bet's string form and falls back to the default state when
 * the bet has no entry. As IWinAnimationIconsProvider, it also returns the positions of wild icons
 * on the current view reels.
 */
using System.Collections.Generic;

using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot332.Model;

namespace TelmeRia.Slot.Slot.Slot332.Wild
{
    public class Slot332WildDataProvider : IWinAnimationIconsProvider
    {
        private readonly Slot332WildConfig _wildConfig;
        private readonly Slot332RegularConfig _regularConfig;
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot332StartGameModel> _startResponseProvider;
        
        /// <summary>
        /// Uses the start-game model until a spin response is current.
        /// </summary>
        private MaasProgressByBetModel CurrentProgressByBet => _responseProvider.Current == null
            ? _startResponseProvider.Current.ProgressByBetModel
            : _responseProvider.Current.ProgressByBetModel;

        public Slot332WildDataProvider(
            Slot332WildConfig wildConfig,
            Slot332RegularConfig regularConfig,
            IResponseProvider<Slot332MaasSpinModel> responseProvider, 
            IResponseProvider<Slot332StartGameModel> startResponseProvider)
        {
            _wildConfig = wildConfig;
            _regularConfig = regularConfig;
            _responseProvider = responseProvider;
            _startResponseProvider = startResponseProvider;
        }

        public int GetInitialProgressValue(string wildId)
        {
            // Reads the tag's Current value from the start-game ProgressState.
            return (int)_startResponseProvider.Current.ProgressState.Get(_wildConfig.WildProgressTagsByTag[wildId]).Current;
        }

        public bool IsProgressByBetExist(long betValue)
        {
            // The bet is looked up by its decimal string, so a bet of 500 uses the key "500".
            return CurrentProgressByBet.TryGet(betValue.ToString(), out _);
        }

        public int GetCurrentProgressByBet(long betValue, string wildTag)
        {
            // When the bet has no entry, progressByBetState stays null and the wild's default
            // value is returned: for example, an unseen bet gives the initial-state value.
            CurrentProgressByBet.TryGet(betValue.ToString(), out var progressByBetState);
            return progressByBetState != null 
                ? (int)progressByBetState.Get(_wildConfig.WildProgressTagsByTag[wildTag]).Current
                : GetDefaultProgressValue(wildTag);
        }

        public MaasProgressUpdateItem GetCurrentProgress(string wildId)
        {
            // Requires a current spin response; before the first spin, Current is null here.
            return _responseProvider.Current.Progress.Get(_wildConfig.WildProgressTagsByTag[wildId]);
        }
        
        public int GetCurrentProgressValue(string wildId)
        {
            // Before any spin response this returns the start-game value; after one, it returns
            // the Total from the spin progress.
            return _responseProvider.Current != null 
                ? (int)GetCurrentProgress(wildId).Total
                : GetInitialProgressValue(wildId);
        }

        public int GetDefaultProgressValue(string wildTag)
        {
            // Reads ProgressInitialState, not the ProgressState used by GetInitialProgressValue.
            return (int)_startResponseProvider.Current.ProgressInitialState.Get(_wildConfig.WildProgressTagsByTag[wildTag]).Current;
        }

        public IList<IconIndex> GetIcons()
        {
            // Finds the cells on the current view reels that hold any configured wild icon. This
            // requires a current spin response.
            return _responseProvider.Current.ViewReels.Find(_regularConfig.WildIcons);
        }
    }
}
