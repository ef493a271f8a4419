/*
 * Gathers every setting of slot 280 on top of the slot 125 jackpot configuration. Each section
 * starts with its defaults. Load then lets the base class read its own settings first, and
 * replaces each slot 280 section with the matching JSON object, or with a new default when that
 * object is absent.
 */
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.Slot.Slot280.Config.GoodFortune;
using TelmeRia.Slot.Slot.Slot280.Config.Icons;
using TelmeRia.Slot.Slot.Slot280.Config.Regular;
using TelmeRia.Slot.Slot.Slot280.Config.Respin;
using Monosyne;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot280.Config
{
    internal class Slot280Config : Slot125JackpotConfig
    {
        public ISlot280RegularConfig Regular { get; private set; } = new Slot280RegularConfig();

        public ISlot280RespinConfig Respin { get; private set; } = new Slot280RespinConfig();

        public Slot280IconsConfig Icons { get; private set; } = new Slot280IconsConfig();
        public Slot269CommonConfig Slot269CommonConfig { get; private set; } = new Slot269CommonConfig();
        /// <summary>
        /// Has no initializer, so it stays null until Load runs.
        /// </summary>
        public RectLockItLinkConfig LockItLinkConfig { get; private set; }

        /// <summary>
        /// Builds one fake-reel item for each size pair, with widths 2–5 and heights 2–3, which
        /// gives 4 × 2 = 8 items. Each item's reel list holds only 0.
        /// </summary>
        internal static RectLockItLinkConfig CreateDefaultLockItLinkConfig()
        {
            return new RectLockItLinkConfig
            {
                // the bonus reel of each stack size (5 reels, 3 rows), prize 0, as 190's: a guess
                RespinBonusGameFakeReels = (from width in Enumerable.Range(2, 4) from height in Enumerable.Range(2, 2)
                    select new RectFakeReelItem { ReelSize = new Size(width, height), Reels = new List<int> { 0 } }).ToList(),
                MaxWinSize = new Size(1, 3),
                MinBonusSize = new Size(2, 2),
                SynchronizeOverlayDuration = 800,
                WinEffectOverlayDuration = 600,
                WinBonusEffectOverlayDuration = 500
            };
        }

        public ISlot280GoodFortuneConfig GoodFortuneConfig { get; private set; } = new Slot280GoodFortuneConfig();

        /// <summary>
        /// Slot269CommonConfig is not read here, so it keeps its default values after loading.
        /// </summary>
        public override void Load(JObject json)
        {
            // Слот 125 
            base.Load(json);

            // Слот 280 
            Regular = JsonUtils.ReadObject<Slot280RegularConfig>(json, "Regular", () => new Slot280RegularConfig());
            // The Respin getters have no setters, so the object read here still reports the fixed
            // values.
            Respin = JsonUtils.ReadObject<Slot280RespinConfig>(json, "Respin", () => new Slot280RespinConfig());

            Icons = JsonUtils.ReadObject<Slot280IconsConfig>(json, "Icons", () => new Slot280IconsConfig());

            // Uses CreateDefaultLockItLinkConfig as the fallback factory, so a JSON without this
            // key still gets the eight default fake-reel items.
            LockItLinkConfig =
                JsonUtils.ReadObject(json, "LockItLinkConfig", CreateDefaultLockItLinkConfig);

            // The JSON key here is "GoodFortune", not the property name GoodFortuneConfig.
            GoodFortuneConfig = JsonUtils.ReadObject<Slot280GoodFortuneConfig>(json, "GoodFortune", () => new Slot280GoodFortuneConfig());
        }
    }
}
