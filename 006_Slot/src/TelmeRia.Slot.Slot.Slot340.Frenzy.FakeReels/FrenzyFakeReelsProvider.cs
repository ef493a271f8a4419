/*
 * Chooses the reel strips used for fake spinning. When the frenzy-recovery or frenzy-start
 * condition holds, it returns the configured frenzy strips. Otherwise it returns the free-spin
 * strips if the current response still has free spins, and the regular-spin strips if not. The
 * choice is made again on each call from the live conditions and response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.FakeReels
{
    public class FrenzyFakeReelsProvider : IFakeReelsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFrenzyFakeReelsConfig _fakeReelsConfig;
        private readonly TelmeRia.Core.BaseGame.Config.IGameConfig _gameConfig;
        private readonly ICondition _isFrenzyRecovery;
        private readonly ICondition _isFrenzyBegin;

        public FrenzyFakeReelsProvider(
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IFrenzyFakeReelsConfig fakeReelsConfig,
            TelmeRia.Core.BaseGame.Config.IGameConfig gameConfig)
        {
            _responseProvider = responseProvider;
            _fakeReelsConfig = fakeReelsConfig;
            _gameConfig = gameConfig;
            // Conditions are fetched under the names FrenzyConditionRegistrar registers; they are
            // kept here and evaluated later, not read now.
            _isFrenzyRecovery = conditionProvider
                .GetCondition<ICondition>("IsFrenzyRecovery");
            _isFrenzyBegin = conditionProvider.GetCondition<ICondition>("IsFrenzyStart");
        }

        public List<List<int>> GetFakeReels()
        {
            return _isFrenzyRecovery.Or(_isFrenzyBegin).IsSatisfied()
                ? GetFakeReelsFrenzy()
                : GetDefaultFakeReels();
        }

        private List<List<int>> GetFakeReelsFrenzy()
        {
            // Returns the config's own list rather than a copy, unlike the other two branches.
            return _fakeReelsConfig.FakeReels;
        }

        private List<List<int>> GetDefaultFakeReels()
        {
            // A null Current makes the lifted comparison false, so base-game strips are used; a
            // CurrentFreeSpins of 0 gives the same result.
            return _responseProvider.Current?.CurrentFreeSpins > 0
                ? GetFakeReelsFreeSpins()
                : GetFakeReelsBaseGame();
        }

        private List<List<int>> GetFakeReelsFreeSpins()
        {
            // Copies each strip into a new list, so callers can change the result without touching
            // the game config.
            return _gameConfig
                .FreeSpinConfig
                .SpinedReels
                .Select(l => l.ToList())
                .ToList();
        }

        private List<List<int>> GetFakeReelsBaseGame()
        {
            return _gameConfig
                .RegularSpinConfig
                .SpinedReels
                .Select(l => l.ToList())
                .ToList();
        }
    }
}
