/*
 * Derived mode classes pass the engine indexes and per-engine icon settings to this base, and
 * override IsGiantReel, CreateIconEnumerator and CreateReelCopiers where they need to. The
 * constructor builds the params, the icon enumerators and the switcher settings at once. Reel
 * mappings and reel copiers are built on first read and then kept. All per-engine lists are
 * indexed by position within the mode, not by engine index.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    /// <summary>
    /// One game mode of slot 280 and its engines: each engine a 5x3 slot (a giant reel one 1x1) on the 5x3 view reels
    /// of the response, active while the mode's condition (registered under the mode's name) holds; its scene holder
    /// is named by the mode, and its reel copiers are made on first use (they need the configurator of all modes).
    /// </summary>
    internal abstract class Slot280SlotConfiguration : ISlot280SlotConfiguration
    {
        /// <summary>
        /// The view grid size for every mode, also used by Slot280SlotParams for its view reels.
        /// </summary>
        public const int ReelCount = 5;
        public const int LineCount = 3;

        private readonly IConditionProvider _conditionProvider;
        private readonly Slot280ReelCopierFactory _reelCopierFactory;
        /// <summary>
        /// Null until the first read of ReelMappings, then cached.
        /// </summary>
        private IReadOnlyList<MultiEngineReelMapping> _reelMappings;
        /// <summary>
        /// Null until the first read of ReelCopiers, then cached.
        /// </summary>
        private IReadOnlyList<ISlot280ReelCopier> _reelCopiers;

        protected Slot280SlotConfiguration(Slot280GameMode mode, IReadOnlyList<int> engineIndexes,
            IReadOnlyList<Slot280IconModelConfiguration> iconModelsConfig, IReadOnlyList<Slot280IconsConfiguration> iconsConfig,
            IConditionProvider conditionProvider, Slot280ReelCopierFactory reelCopierFactory)
        {
            Mode = mode;
            EngineIndexes = engineIndexes;
            IconModelsConfig = iconModelsConfig;
            IconsConfig = iconsConfig;
            _conditionProvider = conditionProvider;
            _reelCopierFactory = reelCopierFactory;

            // Builds one params entry per engine index, passing the position i, not the engine
            // index, to IsGiantReel. IsGiantReel and CreateIconEnumerator run here, before any
            // derived constructor body, so overrides must not depend on derived instance state.
            Params = engineIndexes.Select((x, i) => (IGraphicsSlotParams)new DefaultGraphicsSlotParams
            {
                // A giant reel engine is 1x1; every other engine is ReelCount by LineCount, 5x3.
                ReelCount = IsGiantReel(i) ? 1 : ReelCount,
                LineCount = IsGiantReel(i) ? 1 : LineCount,
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            }).ToList();
            // One enumerator per params entry, in the same order, so IconEnumerators[i] belongs to
            // Params[i].
            IconEnumerators = Params.Select(CreateIconEnumerator).ToList();
            // HolderName uses the mode's numeric enum value. A mode whose value is 3 would get
            // mode_3.
            SwitcherConfig = new Slot280SwitcherConfiguration
            {
                HolderName = $"mode_{(int)mode}",
                ActiveState = "active",
                InactiveState = "inactive",
                AnimActiveState = "anim_active",
                AnimInactiveState = "anim_inactive"
            };
        }

        public Slot280GameMode Mode { get; }
        public IReadOnlyList<int> EngineIndexes { get; }
        public IReadOnlyList<IGraphicsSlotParams> Params { get; }
        public IReadOnlyList<IIconEnumerator> IconEnumerators { get; }
        public IReadOnlyList<Slot280IconModelConfiguration> IconModelsConfig { get; }
        public IReadOnlyList<Slot280IconsConfiguration> IconsConfig { get; }
        public Slot280SwitcherConfiguration SwitcherConfig { get; }

        /// <summary>
        /// Built on first read and cached, so the mode's condition is looked up then and not during
        /// construction.
        /// </summary>
        public IReadOnlyList<MultiEngineReelMapping> ReelMappings => _reelMappings ?? (_reelMappings = CreateReelMappings());

        /// <summary>
        /// Deferred until first read because the factory's copiers take the configurator, which is
        /// built from these configurations. ToList creates the copiers once and keeps them.
        /// </summary>
        public IReadOnlyList<ISlot280ReelCopier> ReelCopiers => _reelCopiers ?? (_reelCopiers = CreateReelCopiers(_reelCopierFactory).ToList());

        /// <summary>
        /// Receives a position within this mode's engines, not an engine index.
        /// </summary>
        protected virtual bool IsGiantReel(int slotIndex) => false;

        protected virtual IIconEnumerator CreateIconEnumerator(IGraphicsSlotParams engineParams)
        {
            return new DefaultIconEnumerator(engineParams.ReelCount, engineParams.LineCount);
        }

        /// <summary>
        /// Modes that no copier targets keep this empty default. Slot280ReelCopier then finds
        /// nothing for a switch into them, logs a warning and copies nothing.
        /// </summary>
        protected virtual IEnumerable<ISlot280ReelCopier> CreateReelCopiers(Slot280ReelCopierFactory factory)
        {
            return Enumerable.Empty<ISlot280ReelCopier>();
        }

        protected static Slot280IconModelConfiguration IconModel(string iconsFileName)
        {
            return new Slot280IconModelConfiguration { IconsFileName = iconsFileName };
        }

        /// <summary>
        /// The first list is stored as the fake initial icon ids. Both lists are assigned by
        /// reference.
        /// </summary>
        protected static Slot280IconsConfiguration Icons(IList<int> fakeInitialIconsIds, IList<int> landedIconsIds)
        {
            return new Slot280IconsConfiguration { FakeInitialIconsIds = fakeInitialIconsIds, LandedIconsIds = landedIconsIds };
        }

        private IReadOnlyList<MultiEngineReelMapping> CreateReelMappings()
        {
            // One adapter, built from the condition registered under the mode's enum name, is
            // shared by every mapping of this mode. This ties all the mode's engines to that same
            // condition.
            var activity = new ActivityConditionEngineAdapter(_conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(Mode.ToString()));
            // A giant reel engine covers the single view cell at column 1, row 0 and gets
            // WinLinesMapping.Wrong. A regular engine covers the whole 5x3 view from 0,0 with
            // WinLinesMapping(1, LineCount). Both are placed on a 5x3 view size.
            return EngineIndexes.Select((x, i) => IsGiantReel(i)
                ? new MultiEngineReelMapping(new Rectangle(1, 0, 1, 1), new Size(ReelCount, LineCount), WinLinesMapping.Wrong, activity)
                : new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, LineCount), new Size(ReelCount, LineCount), new WinLinesMapping(1, LineCount), activity))
                .ToList();
        }
    }
}
