using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon.Slot222.Config;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot264
{
    /// <summary>The custom config of slot 264: its regular game and its re-spins.</summary>
    public class Slot264Config : ICustomGameConfig
    {
        public Slot264RegularConfig Regular { get; private set; } = new Slot264RegularConfig();
        public Slot264RespinsConfig Respins { get; private set; } = new Slot264RespinsConfig();

        public void Load(JObject json)
        {
            Regular = json.ReadObject("regular", () => new Slot264RegularConfig());
            Respins = json.ReadObject("respins", () => new Slot264RespinsConfig());
        }
    }

    /// <summary>The regular game of slot 264: the length (in cells) of its game field.</summary>
    public class Slot264RegularConfig
    {
        public int GameFieldLength { get; set; }
    }

    /// <summary>
    /// The re-spins of slot 264: where each re-spin engine starts on the game field, and the icon the server puts
    /// where an icon was already transferred (the transferred icon is shown there).
    /// </summary>
    public class Slot264RespinsConfig
    {
        public IList<int> RespinEnginesStartIndexes { get; set; } = new List<int>();
        public int AlreadyTrasformedIconId { get; set; }
    }
}
