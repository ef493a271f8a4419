/*
 * Builds the interval action that starts a regular spin on the reel engine chosen by the
 * RegularEngineIndex value in the params config. A cleanup step runs first. It clears win lines on
 * that engine, stops animations on every reel engine and hides all scatters. A start-spin action
 * for the same engine follows. The one index selects the reel engine, its game config and its
 * lines render object, so each of those collections must hold an entry at that position.
 */
using System.Collections.Generic;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.ActionProviders
{
    public class Slot366RegularSlotStartActionProvider: ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLines;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly Slot366ScatterController _scatterController;

        public Slot366RegularSlotStartActionProvider(IMultiReelEngine multiReelEngine, IMultiGameConfig multiGameConfig,
            IMultiEngineReelsLinesObject multiEngineReelsLines, IReelSoundModel soundModel, 
            ISlotStateProvider slotStateProvider, Slot366ParamsConfig paramsConfig, 
            Slot366ScatterController scatterController)
        {
            _multiReelEngine = multiReelEngine;
            _multiGameConfig = multiGameConfig;
            _multiEngineReelsLines = multiEngineReelsLines;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _paramsConfig = paramsConfig;
            _scatterController = scatterController;
        }

        /// <summary>
        /// Puts cleanup ahead of the start step in a SeriesAction. Because of that order, old
        /// lines, animations and scatters are dealt with before the reels begin to move.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            var resultActions = new List<AbstractIntervalAction>
            {
                CreateCleanupActions(),
                StartEngine()
            };

            return resultActions.Count > 0
                ? (AbstractIntervalAction)new SeriesAction(resultActions)
                : (AbstractIntervalAction)new EmptyIntervalAction(0.0f);
        }

        private AbstractIntervalAction CreateCleanupActions()
        {
            // The three cleanup steps are grouped in a ParallelInterval. Line clearing touches
            // only the regular engine's render object, while animation stopping covers every
            // engine.
            return new ParallelInterval(new List<AbstractIntervalAction>
            {
                new ClearLinesAction(_multiEngineReelsLines.MultiLinesRenderObjects[_paramsConfig.RegularEngineIndex]),
                new FuncIntervalAction(() =>
                {
                    // Calls StopAllAnimations on each engine in ReelEngines, not only on the
                    // regular one.
                    _multiReelEngine.ReelEngines.ForEach(x => x.StopAllAnimations());
                }),
                new FuncIntervalAction(() =>
                {
                    _scatterController.HideAllScatters();
                }),
            });
        }

        private AbstractIntervalAction StartEngine()
        {
            // This single index is reused for four lookups below. Each of them must be in range.
            int engineIndex = _paramsConfig.RegularEngineIndex;

            var startAction = new StartSpinAction
            (
                _multiReelEngine.ReelEngines[engineIndex],
                null,
                _multiGameConfig.GameConfigs[engineIndex].AnticipationConfig,
                _multiEngineReelsLines.MultiLinesRenderObjects[engineIndex],
                _soundModel.GetStartSpinSound(),
                MultiEngineUtils.GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[engineIndex])
            );

            // The lone start action is wrapped in a SeriesAction so the method returns the same
            // action type as the cleanup step.
            return new SeriesAction(startAction);
        }
    }
}
