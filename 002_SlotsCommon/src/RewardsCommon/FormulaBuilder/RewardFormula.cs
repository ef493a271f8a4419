/*
 * Keeps a map from SkuId to the UI control that shows that reward, along with the target layout
 * holder, the rewards and a short-text flag. Callers register controls with Add, then refresh them
 * through UpdateReward or UpdateRewardAsync. Each call to these creates a new updater of type T
 * and hands it the whole map.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Layout;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon.SkuModel;
using Slots.Common.Screen;

namespace Slots.Common.RewardsCommon.FormulaBuilder
{
	public class RewardFormula
	{
		private readonly bool _isShortTexts;

		private readonly Dictionary<SkuId, LayoutElementUiControlBase> _rewardDictionary = new Dictionary<SkuId, LayoutElementUiControlBase>();

		public SkuRewards Rewards { get; }

		public LinearLayoutGroupNode Holder { get; }

		public RewardFormula(LinearLayoutGroupNode holder, SkuRewards rewards, bool isShortTexts)
		{
			Holder = holder;
			Rewards = rewards;
			_isShortTexts = isShortTexts;
		}

		public void Add(SkuId skuId, LayoutElementUiControlBase uiControl)
		{
			// Uses Dictionary.Add, so registering the same SkuId twice throws ArgumentException
			// instead of replacing the first control.
			_rewardDictionary.Add(skuId, uiControl);
		}

		public void UpdateReward<T>(SkuRewards skuRewards) where T : IRewardFormulaUpdater, new()
		{
			new T().Update(_rewardDictionary, skuRewards, _isShortTexts);
		}

		/// <summary>
		/// valueTime is passed to the updater unchanged. The returned task is the updater's own, so
		/// awaiting it waits for that updater to finish.
		/// </summary>
		public Task UpdateRewardAsync<T>(SkuRewards oldRewards, SkuRewards newRewards, int valueTime = 900) where T : IRewardFormulaUpdater, new()
		{
			return new T().UpdateAsync(_rewardDictionary, oldRewards, newRewards, _isShortTexts, valueTime);
		}
	}
}
