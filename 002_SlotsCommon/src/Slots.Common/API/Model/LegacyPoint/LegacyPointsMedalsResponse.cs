/*
 * One medal entry with an id, a date as a long, a reward amount and a URL.
 */
namespace Slots.Common.API.Model.LegacyPoint
{
    public class LegacyPointsMedalsResponse
    {
        public int Id { get; set; }
        public long Date { get; set; }
        public double Reward { get; set; }
        public string Url { get; set; }
    }
}
