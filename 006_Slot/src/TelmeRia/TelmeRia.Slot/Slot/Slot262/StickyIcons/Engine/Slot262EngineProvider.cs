/*
 * Exposes, for the regular and re-spin slot modes, the reel engines and the scene nodes that hold
 * their animated icons. Both lists for a mode come from the same config index list, so the engine
 * and holder at the same position belong to the same engine index. Each list is built on the first
 * read of its property and cached afterwards. Scene lookups therefore happen only at that first
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot262.StickyIcons.Engine
{
    internal class Slot262EngineProvider : ISlot262EngineProvider
    {
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly ISlotSceneProvider _slotSceneProvider;
        /// <summary>
        /// Lazy lists keep construction free of engine and scene lookups. Each list is resolved
        /// once and reused.
        /// </summary>
        private readonly System.Lazy<IReadOnlyList<ReelEngine>> _regularReelEngines;
        private readonly System.Lazy<IReadOnlyList<AbstractNode>> _regularReelEngineHolders;
        private readonly System.Lazy<IReadOnlyList<ReelEngine>> _respinReelEngines;
        private readonly System.Lazy<IReadOnlyList<AbstractNode>> _respinReelEngineHolders;

        public IReadOnlyList<ReelEngine> RegularReelEngines => _regularReelEngines.Value;
        public IReadOnlyList<AbstractNode> RegularReelEngineHolders => _regularReelEngineHolders.Value;
        public IReadOnlyList<ReelEngine> RespinReelEngines => _respinReelEngines.Value;
        public IReadOnlyList<AbstractNode> RespinReelEngineHolders => _respinReelEngineHolders.Value;

        public Slot262EngineProvider(ISlotSwitcherModesEngineConfig switcherConfig, IMultiReelEngine multiReelEngine,
            IMultiEngineSlotParams slotParams, ISlotSceneProvider slotSceneProvider)
        {
            _switcherConfig = switcherConfig;
            _multiReelEngine = multiReelEngine;
            _slotParams = slotParams;
            _slotSceneProvider = slotSceneProvider;
            _regularReelEngines = new System.Lazy<IReadOnlyList<ReelEngine>>(() => GetReelEngines(switcherConfig.RegularSlotMode));
            _regularReelEngineHolders = new System.Lazy<IReadOnlyList<AbstractNode>>(() => GetReelEngineHolders(switcherConfig.RegularSlotMode));
            _respinReelEngines = new System.Lazy<IReadOnlyList<ReelEngine>>(() => GetReelEngines(switcherConfig.RespinSlotMode));
            _respinReelEngineHolders = new System.Lazy<IReadOnlyList<AbstractNode>>(() => GetReelEngineHolders(switcherConfig.RespinSlotMode));
        }

        private IReadOnlyList<ReelEngine> GetReelEngines(int modeId)
        {
            // The config's indexes select entries from the shared engine list. An index outside
            // that list throws.
            return _switcherConfig.GetModeEngineIndexes(modeId).Select(i => _multiReelEngine.ReelEngines[i]).ToList();
        }

        private IReadOnlyList<AbstractNode> GetReelEngineHolders(int modeId)
        {
            // Follows the same index order as GetReelEngines, so both lists line up position by
            // position.
            return _switcherConfig.GetModeEngineIndexes(modeId)
                .Select(i =>
                {
                    // The holder id is a format string from that engine's resource convention,
                    // filled with the engine index. For example, a name of "holder_{0}" with index
                    // 3 looks up "holder_3".
                    var animHolderName = _slotParams.Params[i].ResourceConvention.AnimIconHolderName;
                    var engine = _slotSceneProvider.SlotScene.FindById<AbstractNode>(string.Format(animHolderName, i));
                    return engine;
                }).ToList();
        }
    }
}
