/*
 * Builds the single-line win animation for free spins across every reel engine. It has two phases
 * run in order. The first is a parallel scale action on each engine that reveals "boxes" with a
 * reveal sound. Boxes are the one-icon win lines taken from the engine at the configured
 * EngineIndex. The second is a parallel line animation over each engine's own win lines. Both
 * phases index the per-engine collections of the response holder, game config and scene by engine
 * index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277FreeSpinBoxesLineAnimationProvider : ISlotActionProvider<WinLineActionType>
    {
        /// <summary>
        /// Line index written into every rebuilt box line, replacing the line index the server gave
        /// it.
        /// </summary>
        private const int DefaultWinLineId = 1;
        /// <summary>
        /// A win line counts as a box only when its IconsIndexes has exactly this many entries.
        /// </summary>
        private const int SingleIconLineIconsCount = 1;
        
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiEngineSlotParams _multiSlotParams;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IMultiReelEngine _multiReelEngines;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot277FreeSpinsConfig _freeSpinsConfig;
        /// <summary>
        /// The sound node is looked up in SoundScene on the first Value access inside
        /// GetBoxesScaleAction, not in the constructor. Later calls reuse the same node.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _boxesRevealSound;

        public Slot277FreeSpinBoxesLineAnimationProvider(IMultiEngineResponseHolder responseHolder,
            IMultiReelEngine multiReelEngines,
            IMultiGameConfig multiGameConfig,
            ILineModelProvider lineModelProvider,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject,
            IReelSoundModel soundModel,
            ISlotSceneProvider slotSceneProvider,
            IMultiEngineSlotParams multiSlotParams,
            Slot277FreeSpinsConfig freeSpinsConfig)
        {
            _responseHolder = responseHolder;
            _multiReelEngines = multiReelEngines;
            _multiGameConfig = multiGameConfig;
            _lineModelProvider = lineModelProvider;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
            _soundModel = soundModel;
            _freeSpinsConfig = freeSpinsConfig;
            _slotSceneProvider = slotSceneProvider;
            _multiSlotParams = multiSlotParams;
            _boxesRevealSound = new Lazy<SoundPlayerNode>(() => _slotSceneProvider.SoundScene.FindById("icon_13_sound").ExtractSound());
        }

        public WinLineActionType ActionType => WinLineActionType.SingleLine;

        public AbstractIntervalAction GetAction()
        {
            // The sequence makes the box scale phase finish on all engines before any line
            // animation starts.
            return new SequenceInterval(GetBoxesScaleAction(), GetLinesAnimations());
        }

        private AbstractIntervalAction GetLinesAnimations()
        {
            // For engine i this reads the i-th entry of SubWinLines, MultiLinesRenderObjects and
            // GameConfigs, so each must have at least as many entries as ReelEngines.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngines.ReelEngines,
                i => new FreeSpinLineAction(_multiReelEngines.ReelEngines[i], _responseHolder.SubWinLines[i],
                    _lineModelProvider.LineModel,
                    _multiEngineReelsLinesObject.MultiLinesRenderObjects[i],
                    _multiGameConfig.GameConfigs[i].FreeSpinConfig,
                    _soundModel.GetWinSound()));
        }

        private AbstractIntervalAction GetBoxesScaleAction()
        {
            // Every engine gets the same box lines, built from the configured engine only. Each
            // engine also gets its own view reels, config and scale target. GetBoxesLines and
            // GetObjectsToScale run again for each engine, so the list and the scene lookups are
            // rebuilt per engine.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngines.ReelEngines,
                i => new FreeSpinScaleAction(_multiReelEngines.ReelEngines[i],
                    GetBoxesLines(),
                    _responseHolder.SubViewReels[i],
                    _multiGameConfig.GameConfigs[i].FreeSpinConfig,
                    _boxesRevealSound.Value, GetObjectsToScale()[i]));
        }

        /// <summary>
        /// Example: if the configured engine has win lines with 1, 3 and 1 icons, the result holds
        /// two Lines. Both have LineIndex 1 and keep their icon indexes and win amounts. With no
        /// one-icon lines the list is empty.
        /// </summary>
        private List<Line> GetBoxesLines()
        {
            return _responseHolder.SubWinLines[_freeSpinsConfig.EngineIndex]
                .Where(l => l.IconsIndexes.Count == SingleIconLineIconsCount)
                .Select(l => new Line()
                {
                    LineIndex = DefaultWinLineId,
                    IconsIndexes = l.IconsIndexes,
                    WinAmount = l.WinAmount
                })
                .ToList();
        }

        /// <summary>
        /// Returns one scene node per entry in Params, found by formatting that entry's
        /// AnimIconHolderName with its index. GetBoxesScaleAction indexes this list by engine
        /// index, so Params must have an entry for every engine.
        /// </summary>
        protected virtual ReadOnlyCollection<AbstractNode> GetObjectsToScale()
        {
            var objectsToScale = new List<AbstractNode>();

            for (int i = 0; i < _multiSlotParams.Params.Count; i++)
            {
                objectsToScale.Add(_slotSceneProvider.SlotScene.FindById(
                        string.Format(_multiSlotParams.Params[i].ResourceConvention.AnimIconHolderName,
                            i)
                    ));
            }

            return new ReadOnlyCollection<AbstractNode>(objectsToScale);
        }
    }
}
