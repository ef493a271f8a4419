/*
 * Board state message with a message type, written and read as its enum name through
 * StringEnumConverter, plus the board info.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Slots.Common.API.Model.Legions.Enums;

namespace Slots.Common.API.Model.Legions.Messages
{
    public class LegionsBoardStateMessageResponse
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public LegionsBoardMessageType Type { get; set; }
        public LegionsBoardInfoResponse Board { get; set; }
    }
}
