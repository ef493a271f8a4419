/*
 * Machine environment for several reel engines. The constructor hands the last game config to the
 * base environment, takes the engine count from the multi-engine slot params and sizes a response
 * holder to it. The readonly members are fixed at construction. The writable collections are
 * filled in later by environment components, such as MultiEngineReelEngineComponent and the line
 * renderer component, which read and write them in turn.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Machines.Resources;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    /// <summary>
    /// Использовать <see cref="MultiReelEngines"/> для доступа к веерам
    /// </summary>
    [Obsolete("Don't use this class, inject needed interfaces")]
    public class MultiEngineMachineEnvironment : MachineEnvironment
    {
        public readonly int EnginesCount;
        public readonly MultiEngineResponseHolder MultiResponseHolder;
        public readonly ReadOnlyCollection<IGameConfig> MultiGameConfigs;
        public readonly MultiEngineSlotParams MultiSlotParams;
        public readonly ReadOnlyCollection<MultiEngineReelMapping> ReelMappings;

        public ReadOnlyCollection<IReelsConfig> MultiReelsConfigs;
        public ReadOnlyCollection<IIconEnumerator> MultIconEnumerators;
        public ReadOnlyCollection<IReelsIconsObject> MultiAnimIconRenderObjects;
        public ReadOnlyCollection<IReelsIconsObject> MultiIconRenderObjects;
        public ReadOnlyCollection<IReelAnimationActivator> MultiEngineWildActivators;
        public ReadOnlyCollection<IIconModel> MultiIconModels;
        public MultiReelEngines MultiReelEngines;
        public ReadOnlyCollection<IReelsLinesObject> MultiLinesRenderObjects;

        /// <summary>
        /// The base receives gameConfigs.LastOrDefault(), so with three configs only the third
        /// serves as the single-engine config, and an empty list passes null.
        /// </summary>
        public MultiEngineMachineEnvironment(LoadContext context,
            ResponseConverter respConverter,
            ReadOnlyCollection<IGameConfig> gameConfigs,
            ISpinFacade spinFacade,
            ISlotUiControlFactory slotUiControlFactory) :
            base(context, respConverter, spinFacade, slotUiControlFactory, gameConfigs.LastOrDefault())
        {
            MultiGameConfigs = gameConfigs;
            // SlotParams must be a MultiEngineSlotParams; otherwise the cast gives null and the
            // next line throws.
            MultiSlotParams = SlotParams as MultiEngineSlotParams;
            ReelMappings = new ReadOnlyCollection<MultiEngineReelMapping>(MultiSlotParams.ReelMappings);
            // EnginesCount comes from Params.Count, not from gameConfigs.Count, and it sizes
            // MultiResponseHolder and every per-engine loop.
            EnginesCount = MultiSlotParams.Params.Count;
            MultiResponseHolder = new MultiEngineResponseHolder(EnginesCount);
        }
    }
}
