/*
 * Ball type description: id, name, the minimum and maximum ticket values, and the user's ticket
 * value.
 */
namespace Slots.Common.API.Model.Pachinko
{
    public class BallTypeResponse
    {
        public long BallTypeId { get; set; }
        public long MaxTicketsValue { get; set; }
        public long MinTicketsValue { get; set; }
        public string Name { get; set; }
        public long UserTicketsValue { get; set; }
    }
}
