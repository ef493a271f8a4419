/*
 * Declares one call reading box info for an array of long box ids.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.SkuBox;

namespace Slots.Common.API.Abstract
{
    public interface ISkuBoxApi
    {
        Task<SkuBoxesDto> GetBoxesInfoAsync(long[] boxIds);
    }
}
