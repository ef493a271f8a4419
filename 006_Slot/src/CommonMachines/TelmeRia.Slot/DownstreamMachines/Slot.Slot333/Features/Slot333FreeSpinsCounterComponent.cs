using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot333.Configs;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot333.Features {
    /// <summary>
    /// Класс счетчика количества фриспинов в slot333
    /// </summary>
    public class Slot333FreeSpinsCounterComponent : SlotComponent {
        /// <summary>
        /// Название объекта с анимируемым текстом в независимом
        /// от игрока свойств
        /// </summary>
        private const string CounterAnimationObjectName = "fs_counter";

        /// <summary>
        /// Название объекта с анимируемым текстом в зависимом
        /// от игрока свойств
        /// </summary>
        private const string CounterAnimationObjectText = "fs_result";

        /// <summary>
        /// Конфиг регулярного режима
        /// </summary>
        private readonly Slot333RegularConfig _regularConfig;

        /// <summary>
        /// Ссылка на стейт-машину
        /// </summary>
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        /// <summary>
        /// Доступ к ответам сервера
        /// </summary>
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        /// <summary>
        /// Ссылка на сцену с графикой слота
        /// </summary>
        private readonly ISlotSceneProvider _slotSceneProvider;

        /// <summary>
        /// Ссылка на музыку машины
        /// </summary>
        private readonly Slot333GameMusicController _musicController;

        /// <summary>
        /// Ссылка на объект со счетчиком фриспинов
        /// </summary>
        private AbstractNode _counterAnimationObject;
        
        /// <summary>
        /// Ссылка на зависимый от игрока счетчик текста
        /// </summary>
        private AbstractTextRendererNode _counterTextNode;

        /// <summary>
        /// Конструктор класса Slot333FreeSpinsCounterComponent
        /// </summary>
        /// <param name="stateMachine"></param>
        /// <param name="spinResponseProvider"></param>
        /// <param name="slotSceneProvider"></param>
        /// <param name="regularConfig"></param>
        /// <param name="musicController"></param>
        public Slot333FreeSpinsCounterComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> spinResponseProvider,
            ISlotSceneProvider slotSceneProvider,
            Slot333RegularConfig regularConfig,
            Slot333GameMusicController musicController) {
            _stateMachine = stateMachine;
            _spinResponseProvider = spinResponseProvider;
            _slotSceneProvider = slotSceneProvider;
            _regularConfig = regularConfig;
            _musicController = musicController;
        }
        
        /// <summary>
        /// Метод отвечающий за инициализацию
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            
            // Поиск объекта со счетчиком
            _counterAnimationObject = _slotSceneProvider.SlotScene.FindById<AbstractNode>(CounterAnimationObjectName);
            _counterTextNode = _counterAnimationObject
                .FindById<AbstractTextRendererNode>(CounterAnimationObjectText);
        }
        
        #region EventSubscriptions

        /// <summary>
        /// Метод обрабатывает событие Скаттер ведет к бонусу
        /// </summary>
        /// <param name="obj"></param>
        private void OnScatterToBonusTriggered(Event obj) {
            UpdateCounters(_spinResponseProvider.Current.CurrentFreeSpins - 1);
        }

        #endregion

        #region StateSubscriptions

        /// <summary>
        /// Метод вызываемый при входе в FS
        /// </summary>
        /// <returns></returns>
        private AbstractIntervalAction OnEnteringFreeSpins() {
            return new SeriesAction(
                new FuncIntervalAction(OnShow, true),
                new DelayAction(_regularConfig.FreeSpinsStartDelay));
        }

        /// <summary>
        /// Обработка восстановления FS
        /// </summary>
        /// <returns></returns>
        private AbstractIntervalAction OnFreeSpinsRecovery() {
            return new SeriesAction(new FuncIntervalAction(OnShowRecovery, true),
                new DelayAction(_regularConfig.FreeSpinsStartDelay));
        }

        /// <summary>
        /// Метод вызываемый при показе счетчика фриспинов
        /// </summary>
        private void OnShow() {
            var isStart = _spinResponseProvider.Previous?.CurrentFreeSpins == 0;
            
            if (isStart) { _counterAnimationObject.PostStateMachineEvent("anim"); _musicController.StartFSMusic();}

            UpdateCounters(isStart
                ? _spinResponseProvider.Current.TotalFreeSpins
                : _spinResponseProvider.Current.CurrentFreeSpins);
        }

        /// <summary>
        /// Метод вызываемый при показе счетчика фриспинов в случае
        /// восстановления фриспинов
        /// </summary>
        private void OnShowRecovery() {
            UpdateCounters(_spinResponseProvider.Current.CurrentFreeSpins);
            
            _counterAnimationObject.PostStateMachineEvent("anim");
            _musicController.StartFSMusic();
        }

        /// <summary>
        /// Метод вызывается по спину
        /// </summary>
        /// <param name="obj"></param>
        private void OnSpin(Event obj) {
            UpdateCounters(_spinResponseProvider.Current.CurrentFreeSpins - 1);
        }

        /// <summary>
        /// Метод вызываемый при заканчивании свободных спинов
        /// </summary>
        private void OnEnd() {
            if (_spinResponseProvider.Current.FreeSpins.Count > 0) {
                _counterAnimationObject.PostStateMachineEvent("anim");
                return;
            }
            
            _counterAnimationObject.PostStateMachineEvent("default");
            _musicController.StopFSMusic();
        }

        #endregion
        
        /// <summary>
        /// Обновление информации о количестве фриспинов
        /// </summary>
        /// <param name="value"></param>
        private void UpdateCounters(int value) {
            _counterTextNode.TextRenderer.Text = value.ToString();
        }
    }
}
