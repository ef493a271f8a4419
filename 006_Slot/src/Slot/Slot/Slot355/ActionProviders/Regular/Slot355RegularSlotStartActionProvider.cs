/*
 * Builds the action that starts the regular reel engines at the beginning of a spin. GetAction
 * copies the configured regular engine indexes and shuffles them into a random starting order.
 * CreateAllEnginesStart turns that order into a list of steps run in series. The list first clears
 * lines on the animation engine's renderer, then either reveals hidden sticky icons during free
 * spins or starts the looped spin sound otherwise. It ends with one start step per engine, each
 * built by GetSingleEngineAction from that engine's regular spin config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot355.Features.StickyIcons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot355.ActionProviders
{
    public class Slot355RegularSlotStartActionProvider:ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly ISlot355ParamsConfig _paramsConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot355StickyIconsController _stickyIconsController;

        public Slot355RegularSlotStartActionProvider(
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            ISlot355ParamsConfig paramsConfig,
            ISlotStateProvider slotStateProvider,
            Slot355StickyIconsController stickyIconsController)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _paramsConfig = paramsConfig;
            _slotStateProvider = slotStateProvider;
            _stickyIconsController = stickyIconsController;
        }

        public AbstractIntervalAction GetAction()
        {
            // ToList makes a new list, so the in-place Shuffle reorders only this copy and not the
            // configured sequence.
            var startingOrder = _paramsConfig.RegularEnginesIndexes.ToList();
            startingOrder.Shuffle();
            var engineStarts = CreateAllEnginesStart(startingOrder);
            if (engineStarts.Count > 0)
            {
                return new SeriesAction(engineStarts);
            }
            
            return new EmptyIntervalAction();
        }

        private List<AbstractIntervalAction> CreateAllEnginesStart(IList<int> startingOrder)
        {
            var actions = new List<AbstractIntervalAction>();
            // Lines are cleared on the renderer of the animation engine, which is the same
            // renderer passed to every engine's start builder below.
            actions.Add(new ClearLinesAction(_linesObject.MultiLinesRenderObjects[_paramsConfig.AnimEngineIndex]));
            // The two checks are exclusive: free spins reveal sticky icons and skip the start spin
            // sound, while any other spin plays the looped sound and leaves the icons alone.
            if (_slotStateProvider.IsFreespins)
            {
                actions.Add(new FuncIntervalAction(() => _stickyIconsController.ShowHiddenIcons(), true));
            }
            if (!_slotStateProvider.IsFreespins)
            {
                actions.Add(new PlaySoundLoopedAction(_soundModel.GetStartSpinSound()));
            }
            
            for (int index = 0; index < startingOrder.Count; index++)
            {
                // Integer division rounds the index down to a multiple of five, so positions 0–4
                // get a delay of 0, positions 5–9 get 5 and position 12 gets 10. The delay is
                // paired with the engine start in a parallel step rather than placed before it.
                var delay = new EmptyIntervalAction(index / 5 * 5);
                var engineAction = GetSingleEngineAction(startingOrder[index]);
                actions.Add(new ParallelInterval(delay, engineAction));
            }

            return actions;
        }

        /// <summary>
        /// Builds the start for one engine from that engine, the sound model, the animation
        /// engine's line renderer and this engine's regular spin config. The single reel start at
        /// index 0 calls AddStartSpin with that config's AccelerationDuration and SpinSpeed.
        /// </summary>
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            return new SlotStartActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                    _linesObject.MultiLinesRenderObjects[_paramsConfig.AnimEngineIndex],
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig,
                    BuildType.Regular)
                .AddSingleReelStart(0, (b, index) =>
                {
                    b.AddStartSpin(
                        _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                        _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed,
                        1);
                }, BuildType.Regular)
                .Build();
        }
    }
}
