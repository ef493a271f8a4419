/*
 * Has the same three lookups as IGroupedSkuTypeProvider in this namespace, but maps a GroupedSkuId
 * instead of a SkuId to each System.Type.
 */
using System;
using Slots.Common.Payments.Model.Payment;

namespace Slots.Common.Payments.GroupedSku.Parsing
{
	public interface IGroupSkuTypeProvider
	{
		Type GetSkuDataTypeForSkuGroup(GroupedSkuId groupedSkuId);
		Type GetRewardTypeForSkuGroup(GroupedSkuId groupedSkuId);
		Type GetRewardResultTypeForSkuGroup(GroupedSkuId groupedSkuId);
	}
}
