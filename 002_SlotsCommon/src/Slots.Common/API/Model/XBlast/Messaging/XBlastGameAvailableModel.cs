/*
 * Message carrying the id of an available blast game.
 */
namespace Slots.Common.API.Model.XBlast.Messaging
{
    public class XBlastGameAvailableModel
    {
        public long BlastGameId { get; set; }
    }
}
