/*
 * Daily quest version of the config-driven reward sort. It reads its priorities from the daily
 * quest priority asset's "Config_Priorities" entry. After the base ordering, it removes
 * LegacyPoints from the result. Load failures are reported to the features error stream and the
 * log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Dev;
using Monosyne.Ext;
using Slots.Common.API.Model;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.DynamicAssets.Provider;
using Slots.Common.PaymentsV2;

namespace Slots.Common.RewardsCommon.RewardSortingBehaviour.DynamicAssetsBased
{
	public class DynamicDailyQuestSortingBehaviour : DynamicAssetsBasedSortingBehaviour
	{
		private readonly IFeaturesErrorsEventStream _errorsEventStream;

		protected override string AssetKey => DynamicAssetKey.Rewards_DailyQuestPriority.String();

		protected override string AssetName => "Config_Priorities";

		public DynamicDailyQuestSortingBehaviour(IDynamicConfigProvider configProvider, IFeaturesErrorsEventStream errorsEventStream)
			: base(configProvider)
		{
			_errorsEventStream = errorsEventStream;
		}

		public override List<SkuId> Sort(List<SkuId> rewards)
		{
			// The filter runs after the base sort, so LegacyPoints is removed whatever priority
			// the config gives it.
			return base.Sort(rewards).Where((SkuId x) => x != SkuId.LegacyPoints).ToList();
		}

		protected override void HandleException(Exception ex)
		{
			string text = "Could not load Sku Priority List from Dynamic Assets Configuration";
			// The error is reported both as a feature error of type Challenges2DataProvider and
			// through Log.Error, using the same message.
			_errorsEventStream.LogFeatureError(GameErrorsEventType.Challenges2DataProvider, text, ex, null);
			Log.Error(text, ex);
		}
	}
}
