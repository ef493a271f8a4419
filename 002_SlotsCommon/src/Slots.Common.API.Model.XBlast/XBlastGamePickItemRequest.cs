/*
 * Authenticated request picking the item at itemPosition in the given blast game.
 */
using Slots.Common.API.Model.XBlast;

namespace Slots.Common.API.Model.XBlast
{
    public class XBlastGamePickItemRequest : AuthenticatedRequest
    {
        public long blastGameId;
        public int itemPosition;
    }
}
