/*
 * Declares calls listing promocodes and applying one by its long id, which returns a promocode.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Promocodes;

namespace Slots.Common.API.Abstract
{
    public interface IPromocodesApi
    {
        Task<List<Promocode>> GetPromocodesAsync();

        Task<Promocode> ApplyPromocodeAsync(long promocodeId);
    }
}
