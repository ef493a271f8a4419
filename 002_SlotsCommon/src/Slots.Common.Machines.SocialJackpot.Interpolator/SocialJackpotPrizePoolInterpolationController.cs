/*
 * Keeps the client-side view of one machine's social jackpot pools, with one entry and its own
 * interpolator per server pool index. Pool lists arrive through UpdatePools at normal pace or
 * UpdatePoolsAfterWin as a speed update, and both go through Update, which creates missing entries
 * or moves existing ones. UpdateBetRanges fills the same list, but only for this machine's id, and
 * raises no event. In each list the entry with the highest index is flagged as the top pool.
 * PoolUpdate is held back until Start, which replays every cached pool once; after that, each pool
 * that Update touches is raised at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.Machines.SocialJackpot.PoolInfo;

namespace Slots.Common.Machines.SocialJackpot.Interpolator
{
    /// <summary>
    /// The pools of one machine's social jackpot as the client shows them: each pool that the server names (by its
    /// index) gets its own interpolator, which moves to the amounts of the updates (at speed after a win); the bet
    /// ranges come for this machine only. Once started, each updated pool is told to the ticker.
    /// </summary>
    public class SocialJackpotPrizePoolInterpolationController : ISocialJackpotPrizePoolInterpolationController
    {
        private readonly int _machineId;
        /// <summary>
        /// Searched linearly by PoolIndex. An index appears at most once, because every add first
        /// looks for an existing entry, including one added earlier in the same call.
        /// </summary>
        private readonly List<SocialJackpotPrizePoolInfo> _pools = new List<SocialJackpotPrizePoolInfo>();
        private bool _started;

        public SocialJackpotPrizePoolInterpolationController(int machineId)
        {
            _machineId = machineId;
        }

        public event Action<ISocialJackpotPrizePoolInfo> PoolUpdate;

        public bool IsBetRangesValid { get; private set; }

        public IReadOnlyList<ISocialJackpotPrizePoolInfo> PoolCache => _pools;

        public void Start()
        {
            _started = true;
            // Iterates a copy, so a handler that calls UpdatePools and adds a pool does not change
            // the list being enumerated, which would throw.
            foreach (var pool in _pools.ToList())
            {
                PoolUpdate?.Invoke(pool);
            }
        }

        public void UpdatePools(IReadOnlyList<SocialJackpotPrizePoolModel> pools)
        {
            Update(pools, false);
        }

        public void UpdatePoolsAfterWin(IReadOnlyList<SocialJackpotPrizePoolModel> pools)
        {
            Update(pools, true);
        }

        public void UpdateBetRanges(IReadOnlyList<SocialJackpotPrizePoolModel> pools, int machineId)
        {
            if (machineId != _machineId || pools == null)
            {
                return;
            }

            // Example: indexes 0, 1 and 2 give highest 2, so only pool 2 is flagged as top. An
            // empty list skips the loop, so the 0 is never used.
            var highest = pools.Count == 0 ? 0 : pools.Max(pool => pool.JackpotIndex);
            foreach (var pool in pools)
            {
                var info = _pools.FirstOrDefault(p => p.PoolIndex == pool.JackpotIndex);
                if (info == null)
                {
                    // A new pool starts its interpolator at the server amount, so there is nothing
                    // to animate until a later update.
                    _pools.Add(new SocialJackpotPrizePoolInfo(_machineId, pool, new SocialJackpotPrizePoolInterpolator(pool.Amount), pool.JackpotIndex == highest));
                }
                else
                {
                    info.UpdateBetRange(pool, pool.JackpotIndex == highest);
                }
            }

            // An ignored call (another machine or null) keeps the previous validity; an empty list
            // marks the ranges invalid.
            IsBetRangesValid = pools.Count > 0;
        }

        private void Update(IReadOnlyList<SocialJackpotPrizePoolModel> pools, bool isSpeedUpdate)
        {
            if (pools == null)
            {
                return;
            }

            var highest = pools.Count == 0 ? 0 : pools.Max(pool => pool.JackpotIndex);
            foreach (var pool in pools)
            {
                var info = _pools.FirstOrDefault(p => p.PoolIndex == pool.JackpotIndex);
                if (info == null)
                {
                    info = new SocialJackpotPrizePoolInfo(_machineId, pool, new SocialJackpotPrizePoolInterpolator(pool.Amount), pool.JackpotIndex == highest);
                    _pools.Add(info);
                }
                else
                {
                    // Existing pools move from their shown value toward the new amount. A speed
                    // update shortens the move, and an amount not above the shown one stops the
                    // pool at once.
                    info.UpdatePool(pool, isSpeedUpdate);
                }

                if (_started)
                {
                    PoolUpdate?.Invoke(info);
                }
            }
        }
    }
}
