/*
 * Game-specific settings loaded from JSON by Load. These include the wheel configuration and win
 * delay, the cash, bonus and low icon id lists, the jackpot and cash-icon progress maps, and the
 * landing icons by type.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot221.Wheel;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot221
{
    public class Slot221CustomConfig : ICustomGameConfig, ISlot221CashIconConfig, ICashIconConfig, ILandingIconsConfig, ISlot221JackpotConfig, ISlot221BonusConfig, ISlot221LowIconsConfig
    {
        protected IDictionary<int, int> _cashIconsProgressIds;

        /// <summary>
        /// This value has an initializer and is never set in Load, so it stays 500.
        /// </summary>
        public int AfterBonusDelay { get; protected set; } = 500;

        public IDictionary<int, int> JackpotIconsProgressIds { get; protected set; }

        public Slot221WheelConfig WheelConfig { get; protected set; }

        public int WheelWinDelay { get; protected set;}

        public IList<int> CashIconIds { get; protected set; }
        public IList<int> BonusIconIds { get; protected set; }
        public IList<int> LowIcons { get; protected set; }

        public IDictionary<int, int> CashIconsProgressIds { get; protected set; }
        /// <summary>
        /// This is a fixed 15 and is not read from the JSON.
        /// </summary>
        public int InactiveCashIconIdDuplicateInterval => 15;

        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; }

        public void Load(JObject json)
        {
            WheelConfig = json.ReadObject(
                "BonusWheelConfig",
                () => new Slot221WheelConfig()
            );

            // The value is read with 2000 given as the fallback argument.
            WheelWinDelay = json.ReadInt("WheelWinDelay", 2000);

            CashIconIds = json.ReadArray<int>("CashIcons");
            JackpotIconsProgressIds = json.ReadDictionary<int, int>("JackpotIconsProgressIds");
            _cashIconsProgressIds = json.ReadDictionary<int, int>("CashIconsProgressiveIds");

            // This must follow the reads of CashIconIds and the raw progress map. It keeps only
            // entries whose key is a listed cash icon. For example, CashIcons [10, 11] with {10:1,
            // 12:2} gives {10:1}.
            CashIconsProgressIds = _cashIconsProgressIds
                .Where(kvp => CashIconIds.Contains(kvp.Key))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            LandingIcons = json.ReadDictionary<LandingIconType, IList<int>>("LandingIcons");
            BonusIconIds = json.ReadArray<int>("BonusIcons");
            LowIcons = json.ReadArray<int>("LowIcons");
        }
    }
}
