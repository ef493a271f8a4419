/*
 * Names game board statuses. Unknown is 0 and is the default.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.XBlast.Api.Response.GameBoardInfo
{
    public enum SlotGameBoardStatus
    {
        Unknown = 0,
        Active = 1,
        Inactive = 2,
    }
}
