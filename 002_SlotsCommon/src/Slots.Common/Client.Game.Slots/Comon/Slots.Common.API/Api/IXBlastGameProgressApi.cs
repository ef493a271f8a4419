/*
 * Declares one asynchronous call that fetches blast game progress information.
 */
using Slots.Common.API.Model.XBlast.Api.Response;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IXBlastGameProgressApi
    {
        Task<GetXBlastProgressInfoResponse> GetBlastProgressInfo();
    }
}
