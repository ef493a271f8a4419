/*
 * Reads sticky coin positions and replacement icons for the respin reels, from the latest spin
 * response or, before any spin exists, from the start-game response. Position lists are grouped
 * into a dictionary keyed by Y + 1, and each entry holds the raw (X, Y) pair;
 * Slot401ReSpinReelStateController matches those keys against engine indexes. Replacement lookups
 * resolve an icon id, find its paytable row, price it through the cash icon price provider, and
 * pair it with a jackpot state name or "value".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Providers
{
    public class Slot401StickyCoinDataProvider
    {
        private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot401MaasStartGameModel> _startGameRestoreProvider;
        private readonly Slot401MainConfig _mainConfig;
        private readonly Slot401CashIconPriceProvider _iconPriceCalculator;

        public Slot401StickyCoinDataProvider(IResponseProvider<Slot401MaasSpinModel> responseProvider, Slot401MainConfig mainConfig, IResponseProvider<Slot401MaasStartGameModel> startGameRestoreProvider, Slot401CashIconPriceProvider iconPriceCalculator)
        {
            _responseProvider = responseProvider;
            _mainConfig = mainConfig;
            _startGameRestoreProvider = startGameRestoreProvider;
            _iconPriceCalculator = iconPriceCalculator;
        }

        /// <summary>
        /// Reads Current without a null check. GetRestoredStickyData calls it only after
        /// IsStartGame has confirmed that a spin response exists.
        /// </summary>
        public Dictionary<int, List<KeyValuePair<int, int>>> GetRestoredStickyFromSpinResponse()
        {
            Dictionary<int, List<KeyValuePair<int, int>>> result = new Dictionary<int, List<KeyValuePair<int, int>>>();
            Slot355StickyIconsModel stickyIcons = _responseProvider.Current.RestoredStickyIcons;
            return stickyIcons.Positions.Any() ? GenerateIcons(stickyIcons,result): result;
        }

        public Dictionary<int, List<KeyValuePair<int, int>>> GetInitialStickyFromSpinResponse()
        {
            Dictionary<int, List<KeyValuePair<int, int>>> result = new Dictionary<int, List<KeyValuePair<int, int>>>();
            Slot355StickyIconsModel stickyIcons = _responseProvider.Current?.InitialStickyIcons;
            // Returns an empty dictionary when there is no spin response or when that response
            // carries no initial sticky icons.
            if(stickyIcons == null || _responseProvider.Current?.InitialStickyIcons==null)
                return result;
            return stickyIcons.Positions.Any() ? GenerateIcons(stickyIcons,result): result;
        }

        /// <summary>
        /// Chooses the data source: the spin response's restore data once a spin has arrived,
        /// otherwise the start-game response's restored sticky icons.
        /// </summary>
        public Dictionary<int, List<KeyValuePair<int, int>>> GetRestoredStickyData()
        {
            if (!IsStartGame())
                return GetRestoredStickyFromSpinResponse();

            return GetRestoredStickyFromStartGameResponse();
        }

        /// <summary>
        /// Groups only the coins added in the current respin, and a null ReSpinsNewStickyIcons
        /// gives an empty dictionary. Example: positions (4, 0) and (1, 0) both land under key 1 as
        /// [(4, 0), (1, 0)].
        /// </summary>
        public Dictionary<int, List<KeyValuePair<int, int>>> GetNewStickyIconsFromRespinModel()
        {
            Dictionary<int, List<KeyValuePair<int, int>>> result = new Dictionary<int, List<KeyValuePair<int, int>>>();

            if(_responseProvider.Current.ReSpinsNewStickyIcons== null)
                return result;

            foreach (var position in _responseProvider.Current.ReSpinsNewStickyIcons.Positions)
            {
                if (!result.ContainsKey(position.Y + 1))
                {
                    result.Add(position.Y + 1, new List<KeyValuePair<int, int>>());
                }

                result[position.Y + 1].Add(new KeyValuePair<int, int>(position.X, position.Y));
            }

            return result;
        }

        /// <summary>
        /// Returns a flat list of (X, Y) pairs with no grouping, and it is empty when the response
        /// has no jackpot replacements.
        /// </summary>
        public List<KeyValuePair<int, int>> GetMajorJackpotIconsFromRespinModel()
        {
            List<KeyValuePair<int, int>> result = new List<KeyValuePair<int, int>>();

            if(_responseProvider.Current.ReSpinsMajorJackpotReplacedIcons ==null )
                return result;

            foreach (var position in _responseProvider.Current.ReSpinsMajorJackpotReplacedIcons.Positions)
            {
                result.Add(new KeyValuePair<int, int>(position.X, position.Y));
            }

            return result;
        }

        public Tuple<int, string, long> GetStickyIconReplacement(int reel, int line, bool showMajorJackpotIcon = false)
        {
            // With showMajorJackpotIcon set, the icon is the last key enumerated from
            // JackpotIconsMapping. Otherwise it comes from the spin response's map keyed by (reel,
            // line), and that indexer throws if the cell has no entry.
            var replacementIcon = showMajorJackpotIcon ? _mainConfig.Icons.JackpotIconsMapping.Last().Key : _responseProvider.Current.ReSpinStickyIconReplacements[new KeyValuePair<int, int>(reel, line)];
            // First throws when the paytable has no row for the icon id, and only the first prize
            // entry is used as the multiplier.
            var paytableItem= _startGameRestoreProvider.Current.PayTable.First(i => i.id == replacementIcon);
            var result = _iconPriceCalculator.CalculatePrice(paytableItem.prizes[0]);

            // Item2 is the jackpot state name for jackpot icons and "value" for plain cash coins.
            // Slot401StickyCoinUiControl.SetStickyValue posts Item2 as a state event and shows
            // Item3 as the coin text.
            return new Tuple<int, string, long>(replacementIcon, _mainConfig.Icons.JackpotIconsMapping.ContainsKey(replacementIcon) ? _mainConfig.Icons.JackpotIconsMapping[replacementIcon] : "value",result );
        }

        /// <summary>
        /// Same lookup as GetStickyIconReplacement, except that the replacement map also comes from
        /// the start-game response and there is no jackpot override.
        /// </summary>
        public Tuple<int, string, long> GetStickyRestoreIcons(int reel, int line)
        {
            var replacementIcon = _startGameRestoreProvider.Current.ReSpinStickyIconReplacements[new KeyValuePair<int, int>(reel, line)];
            var paytableItem= _startGameRestoreProvider.Current.PayTable.First(i => i.id == replacementIcon);
            var result = _iconPriceCalculator.CalculatePrice(paytableItem.prizes[0]);

            return new Tuple<int, string, long>(replacementIcon, _mainConfig.Icons.JackpotIconsMapping.ContainsKey(replacementIcon) ? _mainConfig.Icons.JackpotIconsMapping[replacementIcon] : "value",result );
        }

        private Dictionary<int, List<KeyValuePair<int, int>>> GetRestoredStickyFromStartGameResponse()
        {
            Dictionary<int, List<KeyValuePair<int, int>>> result = new Dictionary<int, List<KeyValuePair<int, int>>>();

            foreach (var position in _startGameRestoreProvider.Current.RestoredStickyIcons.Positions)
            {
                if (!result.ContainsKey(position.Y + 1))
                {
                    result.Add(position.Y + 1, new List<KeyValuePair<int, int>>());
                }

                result[position.Y + 1].Add(new KeyValuePair<int, int>(position.X, position.Y));
            }

            return result;
        }

        /// <summary>
        /// Fills the caller's dictionary in place and returns that same instance. A coin at Y = 2
        /// is stored under key 3, and ClearReels then expects Value to be 3 - 1 = 2 for engine 3.
        /// </summary>
        private Dictionary<int, List<KeyValuePair<int, int>>> GenerateIcons(Slot355StickyIconsModel stickyIcons, Dictionary<int, List<KeyValuePair<int, int>>> result)
        {
            foreach (var position in stickyIcons.Positions)
            {
                if (!result.ContainsKey(position.Y + 1))
                {
                    result.Add(position.Y + 1, new List<KeyValuePair<int, int>>());
                }

                result[position.Y + 1].Add(new KeyValuePair<int, int>(position.X, position.Y));
            }

            return result;
        }
        
        /// <summary>
        /// A null spin response is treated as the start-game state, before any spin has been
        /// received.
        /// </summary>
        private bool IsStartGame()
        {
            return _responseProvider.Current == null;
        }
    }
}
