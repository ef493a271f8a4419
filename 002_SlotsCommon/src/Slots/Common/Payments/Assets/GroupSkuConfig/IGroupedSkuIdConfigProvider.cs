/*
 * Declares a cancellable async load of the grouped sku id configuration as a list of models.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Payments.Assets.GroupSkuConfig
{
	public interface IGroupedSkuIdConfigProvider
	{
		Task<List<GroupedSkuIdModel>> GetGroupedSkuIdsConfigAsync(CancellationToken token);
	}
}
