/*
 * Declares three lookups that each map a SkuId to a System.Type: one for sku data, one for the
 * reward and one for the reward result.
 */
using System;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.GroupedSku.Parsing
{
	public interface IGroupedSkuTypeProvider
	{
		Type GetSkuDataTypeForSkuIfGrouped(SkuId skuId);
		Type GetRewardTypeForSkuIfGrouped(SkuId skuId);
		Type GetRewardResultTypeForSkuIfGrouped(SkuId skuId);
	}
}
