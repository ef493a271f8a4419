/*
 * Declares one asynchronous call that sends a list of SKU data entries and returns an extra prize
 * benefit response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.ExtraPrize;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.API.Abstract
{
    public interface IExtraPrizeApi
    {
        Task<ExtraPrizeResponse> GetExtraPrizeBenefit(List<ExtraPrizeSkuData> extraPrizeSkuData);
    }
}
