using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot199
{
    /// <summary>
    /// The custom config of slot 199: how long (ms) its particles fly and the index of its regular reel engine (whose game
    /// zone the slot switcher reads); the values given in the slot's config fill it.
    /// </summary>
    public class Slot199Config : ICustomGameConfig
    {
        public int ParticleFlyDuration { get; set; }

        public int RegularEngineIndex { get; set; }

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.CreateDefault().Populate(reader, this);
            }
        }
    }

    /// <summary>
    /// Slot 199's respins: which icon replaces each colour icon in the respin mode.
    /// </summary>
    public class Slot199ReSpinsConfig
    {
        public IDictionary<int, int> ReSpinModeColorIconsReplaceMapping { get; set; } = new Dictionary<int, int>();
    }

    /// <summary>
    /// Slot 199's regular game: the card icons whose feature comes at once (no accumulate sound) and the sun icons (the
    /// currency's accumulate sound; the others play the feature's).
    /// </summary>
    public class Slot199RegularConfig
    {
        public IList<int> ImmediateFeaturesIcons { get; set; } = new List<int>();

        public IList<int> SunsIcons { get; set; } = new List<int>();
    }
}
