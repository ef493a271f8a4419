/*
 * Builds the action that shows regular win lines on every reel engine of the slot at once.
 * GetAction picks one of two per-engine line actions depending on whether autospins are running.
 * CreateAllEnginesParallelAction calls the factory with each engine index i, and the same i
 * selects the engine, its stopped view reels, its win lines, line model, line render object, spin
 * config and icon lists. The response holder, slot params, lines object and game configs must
 * therefore be ordered by engine in the same way, and each must hold an entry for every engine
 * index.
 */
using System.Linq;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.Actions;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot236.Animations;
using Monosyne.Actions.Interval;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Класс поставщика действий для регулярных линий выигрыша 
    /// на игровом движке 309 слота
    /// </summary>
    public class Slot309RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        /// <summary>
        /// Таблица с регулярными выигрышными линиями
        /// </summary>
        private readonly IMultiEngineReelsLinesObject _reelsLinesObject;
        
        /// <summary>
        /// Хранилище данных после остановки
        /// </summary>
        private readonly IMultiEngineResponseHolder _responseHolder;
        
        /// <summary>
        /// Провайдер сосотяния слота
        /// </summary>
        private readonly ISlotStateProvider _slotStateProvider;
        
        /// <summary>
        /// Настройки слота
        /// </summary>
        private readonly IMultiEngineSlotParams _slotParams;

        /// <summary>
        /// Реализация множественных барабанов
        /// </summary>
        private readonly IMultiReelEngine _reelEngines;
        
        /// <summary>
        /// Конфигурация слота
        /// </summary>
        private readonly IMultiGameConfig _gameConfigs;

        /// <summary>
        /// Модель звуков
        /// </summary>
        private readonly IReelSoundModel _reelSoundModel;

        /// <summary>
        /// Провайдер текущего состояния игры
        /// </summary>
        private readonly ISlotStateProvider _stateProvider;

        /// <summary>
        /// Контроллер анимации перекрывающихся иконок 
        /// </summary>
        private readonly ReelEngineOverlappingIconsController _controller;

        /// <summary>
        /// All dependencies come in through the constructor and are only stored. Nothing is built
        /// until GetAction is called, so each call reads whatever the response holder and the
        /// autospin state hold at that moment.
        /// </summary>
        public Slot309RegularWinLineActionProvider(IMultiEngineReelsLinesObject reelsLinesObject,
                                                   IMultiEngineResponseHolder responseHolder,
                                                   ISlotStateProvider slotStateProvider,
                                                   IMultiEngineSlotParams slotParams,
                                                   IMultiReelEngine reelEngines, 
                                                   IMultiGameConfig gameConfigs,
                                                   IReelSoundModel reelSoundModel,
                                                   ISlotStateProvider stateProvider,
                                                   ReelEngineOverlappingIconsController controller)
        {
            _reelsLinesObject = reelsLinesObject;
            _responseHolder = responseHolder;
            _slotStateProvider = slotStateProvider;
            _slotParams = slotParams;
            _reelEngines = reelEngines;
            _gameConfigs = gameConfigs;
            _reelSoundModel = reelSoundModel;
            _stateProvider = stateProvider;
            _controller = controller;
        }

        /// <summary>
        /// Тип действия, для которого используется поставщик действий 
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Regular;

        /// <summary>
        /// Возвращает действие для Регулярных выигрышных линий
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            // The autospin state is read on every call. The same provider therefore returns the
            // full line action during manual play and the autospin line action while autospins
            // run.
            if (!_stateProvider.IsAutospins)
            {
                // Manual play path: each engine gets its view reels so that icons on winning lines
                // can be shown. It also gets the wild, bonus and scatter icon indices from its own
                // Params entry, so an engine whose lists are empty gets empty index lists. The win
                // sound and the overlapping icons controller are passed to every engine alike, and
                // the "repeated" string is passed as it stands.
                return _reelEngines.ReelEngines.CreateAllEnginesParallelAction(i =>
                    new Slot236RegularSpinLineAction(_reelEngines.ReelEngines[i],
                                                    _responseHolder.SubViewReels[i],
                                                    _responseHolder.SubWinLines[i],
                                                    _slotParams.MultiLineModels[i],
                                                    _reelsLinesObject.MultiLinesRenderObjects[i],
                                                    _slotStateProvider.GetSpinConfig(_gameConfigs.GameConfigs[i]),
                                                    "repeated",
                                                    _slotParams.Params[i].WildIcons.Select(icon => icon.IconIndex).ToList(),
                                                    _slotParams.Params[i].BonusIcons.Select(icon => icon.IconIndex).ToList(),
                                                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex).ToList(),
                                                    _reelSoundModel.GetWinSound(),
                                                    _controller)
                );
            }

            // Autospin path: only the engine, its win lines, line model, render object, spin
            // config and win sound are passed. View reels, the icon index lists and the
            // overlapping icons controller are not used here.
            return _reelEngines.ReelEngines.CreateAllEnginesParallelAction(i =>
                new AutoSpinLineAction(_reelEngines.ReelEngines[i],
                                    _responseHolder.SubWinLines[i],
                                    _slotParams.MultiLineModels[i],
                                    _reelsLinesObject.MultiLinesRenderObjects[i],
                                    _slotStateProvider.GetSpinConfig(_gameConfigs.GameConfigs[i]),
                                    _reelSoundModel.GetWinSound()));
        }
    }
}
