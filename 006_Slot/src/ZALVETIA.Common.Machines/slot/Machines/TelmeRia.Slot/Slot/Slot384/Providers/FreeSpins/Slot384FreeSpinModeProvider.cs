/*
 * Decides which reel mode index the slot shows: 0 for the base game, otherwise a free-spin mode
 * shifted up by one. It first takes an explicit mode from the latest spin response. Failing that,
 * it checks conditions and free-spin counts from the spin and start-game responses, and finally
 * maps the visible reel count to a mode through the background config.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Model;

namespace TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins
{
    public class Slot384FreeSpinModeProvider : ISlot384FreeSpinModeProvider
    {
        private const int BaseGameMode = 0;
        /// <summary>
        /// Server mode ids start at 0, so adding 1 keeps 0 free for the base game; for example,
        /// mode id 2 becomes 3.
        /// </summary>
        private const int IndexOffset = 1;
        
        private readonly Slot384BackgroundConfig _backgroundConfig;

        private readonly IResponseProvider<Slot384MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;
    
        private readonly ICondition _isFsEnd;
        private readonly ICondition _isFs;

        public Slot384FreeSpinModeProvider(IResponseProvider<Slot384MaasSpinModel> responseProvider,
            IResponseProvider<Slot384MaasStartGameModel> startGameResponseProvider, Slot384BackgroundConfig backgroundConfig,
            IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _backgroundConfig = backgroundConfig;

            _isFsEnd = conditionProvider.GetCondition<ICondition>(
                "IsFreeSpinsEnd");
        
            _isFs = conditionProvider.GetCondition<ICondition>(
                "IsFreeSpins");
        }

        public int GetCurrentMode()
        {
            // -1 is the value the spin route providers write when no mode is given; only the
            // selection route sets a real id.
            if (_responseProvider.Current != null && _responseProvider.Current.FreeSpinMode != -1)
            {
                return _responseProvider.Current.FreeSpinMode + IndexOffset;
            }
            
            // A null count makes the lifted comparison false, so a missing response counts as
            // having no free spins here.
            if (!_isFsEnd.IsSatisfied()
                && !_isFs.IsSatisfied()
                && !(_responseProvider.Current?.CurrentFreeSpinCount > 0)
                && !(_responseProvider.Current == null
                     && _startGameResponseProvider.Current?.TotalFreeSpinAmount > 0))
            {
                return BaseGameMode;
            }

            // A reel size missing from the config falls back to base mode instead of throwing.
            if (!_backgroundConfig.ReelSizeToFreeSpinMode.TryGetValue(GetViewReelSize(),
                    out var freeSpinsMode))
            {
                return BaseGameMode;
            }

            return freeSpinsMode + IndexOffset;
        }

        public int GetBaseMode()
        {
            return BaseGameMode;
        }

        private int GetViewReelSize()
        {
            // Before any spin response exists, the start-game response must have a game field, or
            // this dereference throws.
            if (_responseProvider.Current?.GameField == null)
            {
                return _startGameResponseProvider.Current.GameField.Reels.Count;
            }
            
            return _responseProvider.Current.GameField.Reels.Count;
        }
    }
}
