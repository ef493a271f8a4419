using System.Collections.Generic;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.GroupedSku.Register
{
	/// <summary>
	/// Provides GroupedSkuIds by SkuId
	/// Initialize this container on Application start, more:
	/// <see cref="IGroupSkuIdInitializer"/>
	/// </summary>
	public interface IGroupSkuIdProvider
	{
		ISet<SkuId> GetSkuIdSetForGroup(GroupedSkuId groupedSkuId);
		ISet<GroupedSkuId> GetGroupsSetBySkuId(SkuId skuId);
	}
}
