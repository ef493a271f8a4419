/*
 * Holds slot 276's custom config as a tree of settings objects, each property starting at a
 * default. Load fills this tree in place from the slot's JSON with Newtonsoft's default
 * serializer: keys present in the JSON overwrite defaults, and absent keys keep them. Each
 * character feature config starts its FeatureId at the matching Default…Id constant of
 * Slot276FsCharactersConfig, so feature ids and free spins character ids agree unless the JSON
 * sets them apart.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;

namespace TelmeRia.Slot.Slot.Slot276
{
    /// <summary>
    /// The custom config of slot 276: the regular game, the free spins, the flying icons, the progressive, each
    /// character feature (Dracula, Frank, Cleo, the Wolf Man, the Hunter) and the free spins characters.
    /// The values given in the slot's config replace these.
    /// </summary>
    public class Slot276Config : ICustomGameConfig
    {
        public Slot276RegularConfig Regular { get; set; } = new Slot276RegularConfig();

        public Slot276FreeSpinsConfig FreeSpins { get; set; } = new Slot276FreeSpinsConfig();

        public Slot276FlyingConfig Flying { get; set; } = new Slot276FlyingConfig();

        public Slot276ProgressiveConfig Progressive { get; set; } = new Slot276ProgressiveConfig();

        public Slot276DraculaConfig Dracula { get; set; } = new Slot276DraculaConfig();

        public Slot276FrankConfig Frank { get; set; } = new Slot276FrankConfig();

        public Slot276CleoConfig Cleo { get; set; } = new Slot276CleoConfig();

        public Slot276WolfManConfig WolfMan { get; set; } = new Slot276WolfManConfig();

        public Slot276HunterConfig Hunter { get; set; } = new Slot276HunterConfig();

        public Slot276FsCharactersConfig FsCharacters { get; set; } = new Slot276FsCharactersConfig();

        public void Load(JObject json)
        {
            // A null object leaves every default unchanged.
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                // With default settings, Populate reuses the nested config objects and collections
                // already set rather than replacing them. For example, a JSON entry for
                // FreeSpinsModeIdToCharacterUiId sets its own key, and the default entries for the
                // other keys stay.
                JsonSerializer.CreateDefault().Populate(reader, this);
            }
        }
    }

    public class Slot276RegularConfig : ISlot276RegularConfig
    {
        /// <summary>
        /// Defaults to five reels when the JSON gives no value.
        /// </summary>
        public int ReelCount { get; set; } = 5;

        /// <summary>
        /// Defaults to three when the JSON gives no value.
        /// </summary>
        public int LineCount { get; set; } = 3;

        public List<int> ScatterIcons { get; set; } = new List<int>();

        /// <summary>
        /// Left at 0 unless the JSON sets it.
        /// </summary>
        public int WildIcon { get; set; }
    }

    /// <summary>The free spins of slot 276: the scatters (the Hunter's too), the key icons, and the landing icons.</summary>
    public class Slot276FreeSpinsConfig
    {
        public int ScatterIcon { get; set; }

        public int HunterScatterIcon { get; set; }

        public IList<int> KeyIcons { get; set; } = new List<int>();

        public IList<int> LandingIcons { get; set; } = new List<int>();

        /// <summary>
        /// Defaults to 1000 when not configured.
        /// </summary>
        public int AfterScatterDelay { get; set; } = 1000;
    }

    public class Slot276FlyingConfig : ISlot276FlyingConfig
    {
        public int FlightDuration { get; set; } = 500;

        /// <summary>
        /// Keyed by icon id and gives a feature id. It starts empty, so only the configured icons
        /// have an entry.
        /// </summary>
        public IDictionary<int, int> FeatureIdByIconId { get; set; } = new Dictionary<int, int>();

        /// <summary>
        /// Keyed by the "with key" icon id and gives the "without key" icon id. It starts empty.
        /// </summary>
        public IDictionary<int, int> IconWithoutKeyIdByIconWithKeyId { get; set; } = new Dictionary<int, int>();
    }

    public class Slot276ProgressiveConfig : ISlot276ProgressiveConfig
    {
        /// <summary>
        /// Both progressive sizes stay at 0 unless the JSON sets them.
        /// </summary>
        public int MaxProgressSize { get; set; }

        public int DefaultProgressSize { get; set; }
    }

    /// <summary>A character feature of slot 276: its free spins mode id and the spins it plays.</summary>
    public abstract class Slot276FeatureConfig : ISlot276FeatureConfig
    {
        /// <summary>
        /// Set by each subclass constructor to its character's default id before Load runs, so a
        /// JSON value replaces it.
        /// </summary>
        public int FeatureId { get; set; }

        /// <summary>
        /// Stays at 0 unless configured.
        /// </summary>
        public int TotalFeatureSpinsAmount { get; set; }
    }

    public class Slot276DraculaConfig : Slot276FeatureConfig, ISlot276DraculaConfig
    {
        public Slot276DraculaConfig()
        {
            // Starts at 0, the same value as the default DraculaId.
            FeatureId = Slot276FsCharactersConfig.DefaultDraculaId;
        }

        public int DelayAfterDraculaTransform { get; set; } = 500;

        public int DelayAfterShowMessage { get; set; } = 1000;

        public int FlightBatDuration { get; set; } = 500;

        public int IdWildBatTurn { get; set; }
    }

    public class Slot276FrankConfig : Slot276FeatureConfig, ISlot276FrankConfig
    {
        public Slot276FrankConfig()
        {
            FeatureId = Slot276FsCharactersConfig.DefaultFrankId;
        }

        public int FrankIconId { get; set; }

        /// <summary>
        /// The window defaults to 3 through 5 icons.
        /// </summary>
        public int MinIconCountForWin { get; set; } = 3;

        public int MaxIconCountForWin { get; set; } = 5;
    }

    /// <summary>
    /// Cleo adds no settings of its own beyond the base FeatureId and spin count.
    /// </summary>
    public class Slot276CleoConfig : Slot276FeatureConfig
    {
        public Slot276CleoConfig()
        {
            FeatureId = Slot276FsCharactersConfig.DefaultCleoId;
        }
    }

    public class Slot276WolfManConfig : Slot276FeatureConfig, ISlot276WolfManConfig
    {
        public Slot276WolfManConfig()
        {
            FeatureId = Slot276FsCharactersConfig.DefaultWolfManId;
        }

        public int DelayBetweenMultipliers { get; set; } = 300;
    }

    public class Slot276HunterConfig : Slot276FeatureConfig, ISlot276HunterConfig
    {
        public Slot276HunterConfig()
        {
            FeatureId = Slot276FsCharactersConfig.DefaultHunterId;
        }

        public int DelayAfterHunterFired { get; set; } = 500;
    }

    /// <summary>
    /// The free spins characters of slot 276: the free spins mode id of each, and the character scene
    /// ("character_{id}") each free spins mode shows.
    /// </summary>
    public class Slot276FsCharactersConfig : ISlot276FsCharactersConfig
    {
        /// <summary>
        /// These five ids, 0 to 4, seed the feature configs' FeatureId values, the …Id properties
        /// below, and both the keys and the values of the default mode-to-character map.
        /// </summary>
        public const int DefaultDraculaId = 0;
        public const int DefaultFrankId = 1;
        public const int DefaultWolfManId = 2;
        public const int DefaultCleoId = 3;
        public const int DefaultHunterId = 4;

        public int DraculaId { get; set; } = DefaultDraculaId;

        public int FrankId { get; set; } = DefaultFrankId;

        public int WolfManId { get; set; } = DefaultWolfManId;

        public int CleoId { get; set; } = DefaultCleoId;

        public int HunterId { get; set; } = DefaultHunterId;

        /// <summary>
        /// By default each mode id maps to the same character UI id. For example, mode 2
        /// (DefaultWolfManId) shows character 2.
        /// </summary>
        public IDictionary<int, int> FreeSpinsModeIdToCharacterUiId { get; set; } = new Dictionary<int, int>
        {
            { DefaultDraculaId, DefaultDraculaId },
            { DefaultFrankId, DefaultFrankId },
            { DefaultWolfManId, DefaultWolfManId },
            { DefaultCleoId, DefaultCleoId },
            { DefaultHunterId, DefaultHunterId },
        };
    }
}
