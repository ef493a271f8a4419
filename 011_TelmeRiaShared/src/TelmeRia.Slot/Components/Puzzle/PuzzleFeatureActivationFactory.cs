/*
 * Builds a PuzzleFeatureActivationManager from the spin response that starts the game. The manager
 * takes denomination-feature entries 1 to 3 as the bet ids of three collectible tiers, Min, More
 * and Max. It compares GameFeatureManager.FeatureValue with each tier's bet value, both to
 * classify the status and to raise the value to the next tier. With four or fewer entries no tiers
 * are set: the status is Undefined, increases fail and the minimum activation value is
 * double.MaxValue.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot;


namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    public class PuzzleFeatureActivationFactory : IPuzzleFeatureActivationFactory
    {
        public PuzzleFeatureActivationManager Create(GameFeatureManager gameFeatureManager,
            SpinResponse startGameSpinResult)
        {
            return new PuzzleFeatureActivationManager(gameFeatureManager, startGameSpinResult);
        }
    }

    public class PuzzleFeatureActivationManager
    {
        protected readonly GameFeatureManager _gameFeatureManager;
        /// <summary>
        /// Stays null unless the start response has more than three rankings, and every public
        /// method checks for that first.
        /// </summary>
        protected PuzzleActivationBets _activationBets;
        private readonly SpinResponse _startSpinResponse;

        public PuzzleFeatureActivationManager(GameFeatureManager gameFeatureManager, SpinResponse spinResponse)
        {
            _gameFeatureManager = gameFeatureManager;
            _startSpinResponse = spinResponse;
            InitBetsIds();
        }

        private void InitBetsIds()
        {
            var rankings = _startSpinResponse.GetDenominationFeature();
            // Needs at least four entries because indexes 1 to 3 are read and index 0 is not used.
            // Example: rankings [a,b,c,d] give Min=b, More=c, Max=d.
            if (rankings.Count > 3)
            {
                _activationBets = new PuzzleActivationBets(rankings[1], rankings[2], rankings[3]);
            }
        }

        public PuzzleProgressFeatureStatus GetFeatureState()
        {
            if (_activationBets == null)
            {
                return PuzzleProgressFeatureStatus.Undefined;
            }

            // The tiers are checked from lowest up. Example: with bet values 1, 2 and 5 and
            // FeatureValue 3, the checks 3<1 and 3<2 fail and 3<5 passes, so the result is
            // MoreCollectible.
            if (_gameFeatureManager.FeatureValue < _gameFeatureManager.GetBetValue(_activationBets.MinCollectibleBetId))
            {
                return PuzzleProgressFeatureStatus.Deactivated;
            }

            if (_gameFeatureManager.FeatureValue < _gameFeatureManager.GetBetValue(_activationBets.MoreCollectibleBetId))
            {
                return PuzzleProgressFeatureStatus.MinCollectible;
            }

            if (_gameFeatureManager.FeatureValue < _gameFeatureManager.GetBetValue(_activationBets.MaxCollectibleBetId))
            {
                return PuzzleProgressFeatureStatus.MoreCollectible;
            }

            return PuzzleProgressFeatureStatus.MaxCollectible;
        }

        public bool TryIncreaseFeature()
        {
            if (_activationBets == null)
            {
                return false;
            }
            
            var nextCollectibleBetId = GetNextCollectibleLevelBetId();
            // -1 means FeatureValue is already at or above the Max tier's bet value.
            if (nextCollectibleBetId == -1)
            {
                return false;
            }

            var nextCollectibleBet = _gameFeatureManager.GetBetValue(nextCollectibleBetId);

            // Refuses when the next tier's total bet is over MaxFeatureValue. Example: bet value 5
            // with 20 lines gives 100, which is over a maximum of 50, so the method returns false
            // and the value stays as it was.
            if (nextCollectibleBet * _gameFeatureManager.MaxLinesCount > _gameFeatureManager.MaxFeatureValue)
            {
                return false;
            }

            // Steps IncreaseFeature until FeatureValue reaches the tier's bet value, so the loop
            // can end only if each call raises FeatureValue.
            while (_gameFeatureManager.FeatureValue < nextCollectibleBet)
            {
                _gameFeatureManager.IncreaseFeature();
            }
            return true;
        }

        /// <summary>
        /// Uses the same ascending comparisons as GetFeatureState but returns the first tier not
        /// yet reached.
        /// </summary>
        protected virtual int GetNextCollectibleLevelBetId()
        {
            if (_gameFeatureManager.FeatureValue < _gameFeatureManager.GetBetValue(_activationBets.MinCollectibleBetId))
            {
                return _activationBets.MinCollectibleBetId;
            }

            if (_gameFeatureManager.FeatureValue < _gameFeatureManager.GetBetValue(_activationBets.MoreCollectibleBetId))
            {
                return _activationBets.MoreCollectibleBetId;
            }

            if (_gameFeatureManager.FeatureValue < _gameFeatureManager.GetBetValue(_activationBets.MaxCollectibleBetId))
            {
                return _activationBets.MaxCollectibleBetId;
            }

            return -1;
        }

        public double GetMinActivationFeatureValue()
        {
            if (_activationBets == null)
            {
                // Any finite value compares below double.MaxValue, so with no tiers a check
                // against this minimum is never met.
                return double.MaxValue;
            }
            // Gives the minimum in total-bet terms: the Min tier's bet value times MaxLinesCount.
            return _gameFeatureManager.GetBetValue(_activationBets.MinCollectibleBetId) * _gameFeatureManager.MaxLinesCount;
        }

        protected class PuzzleActivationBets
        {
            public int MinCollectibleBetId { get; }
            public int MoreCollectibleBetId { get; }
            public int MaxCollectibleBetId { get; }

            public PuzzleActivationBets(int minCollectibleBetId,
                                        int moreCollectibleBetId,
                                        int maxCollectibleBetId)
            {
                MinCollectibleBetId = minCollectibleBetId;
                MoreCollectibleBetId = moreCollectibleBetId;
                MaxCollectibleBetId = maxCollectibleBetId;
            }
        }
    }
}
