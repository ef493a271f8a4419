/*
 * One run with an id, a type, and start and end timestamps in milliseconds.
 */
namespace Slots.Common.API.Model.Legions
{
    public class LegionsRunResponse
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public long RunStartTsMillis { get; set; }
        public long RunEndTsMillis { get; set; }
    }
}
