/*
 * Starts the spin on every reel engine at once for the re-spin round, with one StartSpinAction per
 * engine index. Each action takes its engine's anticipation and free-spin config, and its line
 * render object, from the same index. The second and fifth constructor arguments are passed as
 * null.
 */
using Monosyne;
using System;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using Core.Utils;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot290.Action
{
    public class Slot290ReSpinsStartSpinActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLines;

        public Slot290ReSpinsStartSpinActionProvider(IMultiReelEngine multiReelEngine,
            IMultiGameConfig multiGameConfig, IMultiEngineReelsLinesObject multiEngineReelsLines)
        {
            _multiReelEngine = multiReelEngine;
            _multiGameConfig = multiGameConfig;
            _multiEngineReelsLines = multiEngineReelsLines;
        }

        public Monosyne.Actions.Interval.AbstractIntervalAction GetAction()
        {
            // Index i is used in ReelEngines, GameConfigs and MultiLinesRenderObjects alike, so
            // the two other collections must have an entry for every engine.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, i =>
                new StartSpinAction(_multiReelEngine.ReelEngines[i], null,
                    _multiGameConfig.GameConfigs[i].AnticipationConfig,
                    _multiEngineReelsLines.MultiLinesRenderObjects[i], null,
                    _multiGameConfig.GameConfigs[i].FreeSpinConfig));
        }
    }
}
