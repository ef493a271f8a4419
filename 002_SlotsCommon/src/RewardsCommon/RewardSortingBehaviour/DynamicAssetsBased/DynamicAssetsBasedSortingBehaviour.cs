/*
 * Base class for reward sorting that gets its priority order from a dynamic-assets config.
 * Subclasses supply the asset key, the asset name and error handling. PrepareBehaviourAsync must
 * complete before Sort. It turns the config entries into an ordered SkuId list, which the base
 * class then uses for sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Dev;
using Monosyne.Ext;
using Slots.Common.DynamicAssets.Provider;
using Slots.Common.PaymentsV2;

namespace Slots.Common.RewardsCommon.RewardSortingBehaviour.DynamicAssetsBased
{
	public abstract class DynamicAssetsBasedSortingBehaviour : RewardSortingBehaviourBase, IDynamicAssetsBasedSortingBehaviour
	{
		private readonly IDynamicConfigProvider _configProvider;

		private List<RewardPrioritiesConfigItem> _prioritiesConfigItems;

		private List<SkuId> _priorityList;

		/// <summary>
		/// Set once preparation has run, even when no config was loaded. Sort checks it.
		/// </summary>
		private bool _isPrepared;

		protected abstract string AssetKey { get; }

		protected abstract string AssetName { get; }

		protected abstract void HandleException(Exception ex);

		protected override List<SkuId> PriorityList => _priorityList;

		protected DynamicAssetsBasedSortingBehaviour(IDynamicConfigProvider configProvider)
		{
			_configProvider = configProvider;
		}

		public async Task PrepareBehaviourAsync(CancellationToken token)
		{
			_prioritiesConfigItems = await GetPriorityListAsync(token);
			// A failed or empty load still counts as prepared. In that case _priorityList keeps
			// its earlier value, which is null on the first call.
			if (_prioritiesConfigItems == null)
			{
				_isPrepared = true;
				return;
			}
			// Sorts entries by their numeric Priority, lowest first, then takes their SkuIds. For
			// example, entries (Priority "2", SkuId "5") and (Priority "1", SkuId "7") give [7,
			// 5]. Entries with equal priority keep their config order. A non-numeric string makes
			// int.Parse throw here, outside the try in GetPriorityListAsync, so the exception
			// reaches the caller and _isPrepared stays false.
			List<SkuId> list = (from x in (from x in _prioritiesConfigItems
					orderby int.Parse(x.Priority)
					select x).ToList()
				select (SkuId)int.Parse(x.SkuId)).ToList();
			_priorityList = list;
			_isPrepared = true;
		}

		public override List<SkuId> Sort(List<SkuId> rewards)
		{
			if (!_isPrepared)
			{
				throw new Exception("DynamicAssetsBasedSortingBehaviour is not prepared. Firstly, you should call PrepareBehaviourAsync");
			}
			return base.Sort(rewards);
		}

		private async Task<List<RewardPrioritiesConfigItem>> GetPriorityListAsync(CancellationToken token)
		{
			try
			{
				return await _configProvider.GetDynamicAssetsConfigAsync<List<RewardPrioritiesConfigItem>>(AssetKey, AssetName, token);
			}
			catch (Exception ex)
			{
				// The exception goes to the subclass and is not rethrown. The method then falls
				// through and returns null.
				HandleException(ex);
			}
			return null;
		}
	}
}
