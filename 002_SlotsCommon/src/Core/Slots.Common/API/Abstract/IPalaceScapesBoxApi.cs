/*
 * Declares calls returning benefit info for box ids and transparent box info for an array of ids.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Palace;

namespace Slots.Common.API.Abstract
{
    public interface IPalaceScapesBoxApi
    {
        Task<ScapesBoxBenefitsListDto> GetBoxesInfo(int[] boxIds);

        Task<ScapesBoxTransparentBoxDto> GetTransparentBoxesInfo(int[] vs);
    }
}
