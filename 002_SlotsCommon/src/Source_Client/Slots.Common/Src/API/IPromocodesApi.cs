/*
 * Declares asynchronous calls to fetch promocodes for zero or more ids passed through params, to
 * read the available promocode info, and to apply one promocode by id.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Promocodes;

namespace Slots.Common.API
{
  public interface IPromocodesApi
  {
    Task<GetPromocodesData> GetPromocodesAsync(params long[] promocodeIds);
    Task<AvailablePromocodeInfoData> GetAvailablePromocodeInfoAsync();
    Task<ApplyPromocodeData> ApplyPromocodeAsync(long promocodeId);
  }
}
