using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot245.FallenIcons;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>
    /// The custom config of slot 245 (and of the slots made on it, as 288): its engines and slot modes, the empty and
    /// cash icons, the fallen icons of the re-spins with their prize types, and the landing icons.
    /// </summary>
    public class Slot245Config : ICustomGameConfig, ICashIconConfig, ISlotSwitcherModesEngineConfig,
        ISlot245FallenIconsConfig, ILandingIconsConfig
    {
        public int EmptyIconId { get; set; }

        public int RegularEngineIndex { get; set; }

        public IList<int> CashIconIds { get; set; } = new List<int>();

        public int RegularSlotMode { get; set; }

        public int FreeSpinSlotMode { get; set; }

        public int RespinSlotMode { get; set; } = 1;

        public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; set; } = new Dictionary<int, IList<int>>
        {
            { 0, new List<int> { 0 } },
            { 1, new List<int> { 1 } },
        };

        public IList<int> SpecialFallenIconIds { get; set; } = new List<int>();

        /// <summary>The fallen icon ids of each prize type.</summary>
        public IDictionary<int, IList<int>> FallenIconsStateIds { get; set; } = new Dictionary<int, IList<int>>();

        /// <summary>The prize types each prize processor takes.</summary>
        public IDictionary<FallenIconType, IList<int>> FallenIconsPrizeTypes { get; set; } = new Dictionary<FallenIconType, IList<int>>();

        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } = new Dictionary<LandingIconType, IList<int>>();

        public IList<int> GetModeEngineIndexes(int mode) => SlotModeEngineIndexes[mode];

        public int GetIconPrizeType(int iconId) => FallenIconsStateIds.First(i => i.Value.Contains(iconId)).Key;

        public virtual void Load(JObject json)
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
}
