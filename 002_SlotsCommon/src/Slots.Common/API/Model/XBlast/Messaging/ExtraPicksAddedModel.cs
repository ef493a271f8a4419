/*
 * Message carrying the current extra-pick amount.
 */
namespace Slots.Common.API.Model.XBlast.Messaging
{
    public class ExtraPicksAddedModel
    {
        public int CurrentAmount { get; set; }
    }
}
