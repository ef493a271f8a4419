/*
 * Declares asynchronous calls on a blast game identified by a long id: reading its board, reading
 * its progress, and picking the item at an integer position.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.XBlast;
using Slots.Common.API.Model.XBlast.Api.Response.GameBoardInfo;
using Slots.Common.API.Model.XBlast.Api.Response.GameProgress;

namespace Slots.Common.API
{
  public interface IXBlastApi
  {
    Task<XBlastGameBoardInfoResponse> GetBlastGameInfo(long blastGameId);
    Task<XBlastGameProgressResponse> GetBlastGameProgress(long blastGameId);
    Task<XBlastGamePickItemResponse> PickItem(long blastGameId, int itemPosition);
  }
}
