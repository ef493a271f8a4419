/*
 * Holds the jackpot state shared by the component: the current bet, the eligibility bet of each
 * jackpot set once, and the latest prize list. It decides which jackpot numbers are active, finds
 * the stored prize closest to a given amount, and maps list positions to jackpot numbers through
 * StartIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot166.Jackpot
{
    public class Slot166JackpotHelper
    {
        private long _currentBet;

        public int JackpotsCount { get; }
        public int StartIndex { get; }
        /// <summary>
        /// True when the bets are unknown or at least one jackpot is already eligible at the
        /// current bet.
        /// </summary>
        public bool DontDisplayEligibility => !IsBetsInitialized || _eligibilityBets.Any(x => x <= _currentBet);

        public bool IsBetsInitialized => _eligibilityBets.Count > 0;
        public bool IsPrizesInitialized => _currentPrizes.Count > 0;

        protected IList<long> _eligibilityBets = new List<long>();
        private IList<long> _currentPrizes = new List<long>();

        public Slot166JackpotHelper(int jackpotsCount, int startIndex)
        {
            JackpotsCount = jackpotsCount;
            StartIndex = startIndex;
        }

        public void SetCurrentBet(long bet)
        {
            _currentBet = bet;
        }

        public void SetBets(IList<double> eligibilityBets)
        {
            if (_eligibilityBets.Count == 0)
            {
                // Ignored once bets are stored, so later updates cannot change the thresholds.
                _eligibilityBets = eligibilityBets.Select(i => (long)i).ToArray();
            }
        }

        public bool IsActive(int index)
        {
            // For example, with StartIndex 1, bets [100, 500] and a current bet of 300, index 1 is
            // active, index 2 is not, and index 0 (i < 0) is always active.
            int i = index - StartIndex;

            if (i < 0)
            {
                return true;
            }

            return i < _eligibilityBets.Count && _eligibilityBets[i] <= _currentBet;
        }

        public void SetPrizes(IList<long> prizes)
        {
            // The list is stored as given and replaces the previous prizes.
            _currentPrizes = prizes;
        }

        public long GetCurrentPrize(int i)
        {
            if (i >= _currentPrizes.Count)
            {
                // An index that has not been stored yet reads as 0.
                return 0;
            }

            return _currentPrizes[i];
        }

        public int GetActiveJackpotIndex(long prize)
        {
            int index = 0;
            long minDif = long.MaxValue;

            // Keeps the first smallest difference on ties. With no stored prizes it returns
            // StartIndex.
            for (int i = 0; i < _currentPrizes.Count; i++)
            {
                long dif = Math.Abs(_currentPrizes[i] - prize);

                if (dif < minDif)
                {
                    minDif = dif;
                    index = i;
                }
            }

            return index + StartIndex;
        }
    }
}
