using System.Collections.Generic;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.GroupedSku.Register
{
	public interface IGroupSkuIdInitializer
	{
		/// <summary>
		/// Initialize the map for currently downloaded GroupSkuIds.
		/// Should rebuild the job, that should call on every start of the app
		/// </summary>
		/// <param name="groupedMapList"></param>
		/// <exception cref="System.ArgumentNullException"> If at least one parameter is null</exception>
		void InitializeGroupSkuId(IEnumerable<KeyValuePair<SkuId, GroupedSkuId>> groupedMapList);
	}
}
