/*
 * Holds rewards keyed by SKU id, each stored with an optional result object and a multiplier. The
 * Attach overloads funnel into one that takes a reward type and adds the entry; null rewards are
 * dropped, and entries with no known type are logged instead of stored. Detach moves entries into
 * a new SkuRewards. The getters return typed values or new FilledSkuModel wrappers, and the clone
 * methods deep-copy through a JSON round trip to the types SkuTypeMap gives. Equality compares the
 * key sets and then the per-key values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Newtonsoft.Json;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon.RewardSortingBehaviour;
using XLog;

namespace Slots.Common.RewardsCommon.SkuModel
{
    public class SkuRewards
    {
        /// <summary>
        /// Returns a new instance on every access, so attaching to it never changes shared state.
        /// </summary>
        public static SkuRewards Empty => new SkuRewards();

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SkuRewards));

        /// <summary>
        /// Item1 is the reward, Item2 its result object and Item3 the multiplier.
        /// </summary>
        private readonly Dictionary<SkuId, ValueTuple<object, object, double>> _rewards =
            new Dictionary<SkuId, ValueTuple<object, object, double>>();

        /// <summary>
        /// A new list of the keys on each access; editing it leaves the stored rewards unchanged.
        /// </summary>
        public List<SkuId> ExistingRewards => _rewards.Keys.ToList();

        public bool IsEmpty => ExistingRewards.IsNullOrEmpty();

        public SkuRewards AttachReward(SkuId skuId, FilledSkuModel filledSkuModel)
        {
            AttachReward(skuId, filledSkuModel.Data, filledSkuModel.RewardResultData, filledSkuModel.Multiplier);
            return this;
        }

        public SkuRewards AttachReward(SkuId skuId, object reward)
        {
            // Stores multiplier 0 and no result, whereas FilledSkuModel's default multiplier is 1.
            return AttachReward(skuId, reward, null, 0);
        }

        public SkuRewards AttachReward(SkuId skuId, object reward, object rewardResult, double multiplier)
        {
            if (reward != null)
            {
                // The reward type comes from SkuTypeMap; the next overload handles a null type.
                var rewardType = SkuTypeMap.GetRewardType(skuId);
                return AttachReward(rewardType, skuId, reward, rewardResult, multiplier);
            }

            return this;
        }

        public SkuRewards AttachReward(Type rewardType, SkuId skuId, object reward, object rewardResult,
            double multiplier)
        {
            if (reward != null)
            {
                if (rewardType != null)
                {
                    // Dictionary.Add throws ArgumentException if the SKU id is already attached,
                    // so each id can be attached only once.
                    _rewards.Add(skuId, (reward, rewardResult, multiplier));
                }
                else
                {
                    // The reward is serialized only for the error message; the entry is not
                    // stored.
                    var serialized = JsonConvert.SerializeObject(reward);
                    Log.Error($"Unable to attach skuId: {skuId} with object: {serialized}");
                }
            }

            return this;
        }

        /// <summary>
        /// Moves each listed id that is present into a new SkuRewards and removes it here. Ids that
        /// are not present are skipped, so with no matches the result is empty.
        /// </summary>
        public SkuRewards Detach(params SkuId[] skuIds)
        {
            var rewards = new SkuRewards();

            foreach (var skuId in skuIds)
            {
                if (_rewards.ContainsKey(skuId))
                {
                    Log.Warn($"{nameof(Detach)}ing reward. SkuId: {skuId}.");
                    var reward = GetFilledSkuModel(skuId);
                    rewards.AttachReward(skuId, reward.Data, reward.RewardResultData, reward.Multiplier);
                    _rewards.Remove(skuId);
                }
            }

            return rewards;
        }

        /// <summary>
        /// Works like the params overload for a single id, but attaches with the given type instead
        /// of looking one up.
        /// </summary>
        public SkuRewards Detach(Type type, SkuId skuId)
        {
            var rewards = new SkuRewards();

            if (_rewards.ContainsKey(skuId))
            {
                Log.Warn($"{nameof(Detach)}ing reward. SkuId: {skuId}.");
                var reward = GetFilledSkuModel(skuId);
                rewards.AttachReward(type, skuId, reward.Data, reward.RewardResultData, reward.Multiplier);
                _rewards.Remove(skuId);
            }

            return rewards;
        }

        public FilledSkuModel GetFilledSkuModel(SkuId skuId)
        {
            if (_rewards.ContainsKey(skuId))
            {
                // The argument order follows FilledSkuModel's constructor: Item3 is the multiplier
                // and Item2 the result. The model refers to the stored objects themselves.
                return new FilledSkuModel(skuId, _rewards[skuId].Item1, _rewards[skuId].Item3, _rewards[skuId].Item2);
            }

            return null;
        }

        /// <summary>
        /// Works like GetFilledSkuModel, but the reward and result are deep-copied through JSON, so
        /// the copies are separate from the stored objects; a missing id gives null.
        /// </summary>
        public FilledSkuModel CloneFilledSkuModel(SkuId skuId)
        {
            if (_rewards.ContainsKey(skuId))
            {
                var clonedRewardObjectData = CloneRewardObjectData(skuId);
                var clonedRewardResultData = CloneRewardResultData(skuId);

                return new FilledSkuModel(skuId, clonedRewardObjectData, _rewards[skuId].Item3, clonedRewardResultData);
            }

            return null;
        }

        private object CloneRewardResultData(SkuId skuId)
        {
            object cloned = null;
            if (_rewards[skuId].Item2 != null)
            {
                // Deserialized to the result type from SkuTypeMap; a null result stays null.
                var type = SkuTypeMap.GetRewardResultType(skuId);
                cloned =
                    JsonConvert.DeserializeObject(JsonConvert.SerializeObject(_rewards[skuId].Item2), type);
            }

            return cloned;
        }

        private object CloneRewardObjectData(SkuId skuId)
        {
            object cloned = null;
            if (_rewards[skuId].Item1 != null)
            {
                var serializedData = JsonConvert.SerializeObject(_rewards[skuId].Item1);
                var type = SkuTypeMap.GetRewardType(skuId);
                cloned = JsonConvert.DeserializeObject(serializedData, type);
            }

            return cloned;
        }

        /// <summary>
        /// A missing id logs a warning and returns default(T). A stored reward that is not a T logs
        /// an error and also returns default(T), which is null for reference types.
        /// </summary>
        public T GetRewardByType<T>(SkuId skuId)
        {
            Log.Trace($"Getting reward for skuId: {skuId}");
            if (!_rewards.ContainsKey(skuId))
            {
                Log.Warn($"There is no reward for skuId: {skuId}");
                return default(T);
            }

            if (_rewards[skuId].Item1 is T item)
            {
                return item;
            }

            Log.Error($"Unable to cast SkuId: {skuId} to type: {typeof(T)}");
            return default(T);
        }

        public T GetRewardResultByType<T>(SkuId skuId)
        {
            Log.Info($"Getting reward result for skuId: {skuId}");
            // A present id whose result is null is treated as missing.
            if (!_rewards.ContainsKey(skuId) || _rewards[skuId].Item2 == null)
            {
                Log.Warn($"There is no reward result for skuId: {skuId}");
                return default(T);
            }

            if (_rewards[skuId].Item2 is T item)
            {
                return item;
            }

            Log.Error($"Unable to cast SkuId: {skuId} to type: {typeof(T)}");
            return default(T);
        }

        public double GetRewardMultiplier(SkuId skuId)
        {
            if (!_rewards.ContainsKey(skuId))
            {
                // A missing id gives 0, the same value the two-argument AttachReward stores.
                return 0;
            }

            return _rewards[skuId].Item3;
        }

        /// <summary>
        /// Copies the tuples into a new dictionary; the reward and result objects are shared with
        /// this instance.
        /// </summary>
        public SkuRewards ShallowCopy()
        {
            var copy = new SkuRewards();
            foreach (var entry in _rewards)
            {
                copy._rewards.Add(entry.Key, entry.Value);
            }

            return copy;
        }

        public SkuRewards ShallowCopyAndSort(RewardSortingBehaviourBase rewardSortingBehaviourBase)
        {
            var copy = new SkuRewards();
            var rewards = _rewards.Keys.ToList();
            // The sorting behaviour orders the SKU ids, and the entries are then inserted into the
            // copy in that order.
            rewards.Sort(rewardSortingBehaviourBase);

            foreach (var reward in rewards)
            {
                copy._rewards.Add(reward, _rewards[reward]);
            }

            return copy;
        }

        public override bool Equals(object obj)
        {
            var comparisonRewards = obj as SkuRewards;

            // If both have the same count and their intersection also has that count, they hold
            // the same set of ids.
            if (comparisonRewards == null ||
                ExistingRewards.Count != comparisonRewards.ExistingRewards.Count ||
                ExistingRewards.Intersect(comparisonRewards.ExistingRewards).ToList().Count != ExistingRewards.Count)
            {
                return false;
            }

            foreach (var skuId in ExistingRewards)
            {
                // For each id, the values must be Equal, and the reward type and duration read
                // through SkuRewardsExtensions must match.
                if (!SkuRewardsExtensions.GetValueExt(this, skuId).Equals(SkuRewardsExtensions.GetValueExt(comparisonRewards, skuId)) ||
                    SkuRewardsExtensions.GetRewardTypeExt(this, skuId) != SkuRewardsExtensions.GetRewardTypeExt(comparisonRewards, skuId) ||
                    SkuRewardsExtensions.GetDurationExt(this, skuId) != SkuRewardsExtensions.GetDurationExt(comparisonRewards, skuId))
                {
                    return false;
                }
            }

            return true;
        }
        
    }
}
