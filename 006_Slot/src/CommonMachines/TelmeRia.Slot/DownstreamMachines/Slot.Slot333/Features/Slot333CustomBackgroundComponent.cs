using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot333.Features {
    /// <summary>
    /// Компонент отпающий за переключения между
    /// разными бекграундами
    /// </summary>
    public class Slot333CustomBackgroundComponent : Components.CustomBackgroundComponent, IListener<Slot333Events.RespinsWonFromWheel> {
        /// <summary>
        /// Ссылка на distributor событий игры
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Конструктор компонента изменения
        /// бекграунда
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="backgroundId"></param>
        /// <param name="regularBackground"></param>
        /// <param name="freeSpinBackground"></param>
        /// <param name="respinBackground"></param>
        public Slot333CustomBackgroundComponent(IEventAggregator eventAggregator,
            string backgroundId = "background",
            string regularBackground = "default",
            string freeSpinBackground = "fs",
            string respinBackground = "respin") :
            base(backgroundId, regularBackground, freeSpinBackground, respinBackground) {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Метод отвечающий за подписку на события
        /// </summary>
        public override void Subscribe() {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        /// <summary>
        /// Метод отвечающий за отписку от событий
        /// </summary>
        public override void Unsubscribe() {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        #region EventSubscriptions

        /// <summary>
        /// Метод обрабатывает событие Выиграл Респин в
        /// базовой игре
        /// </summary>
        /// <param name="message"></param>
        public void Handle(Slot333Events.RespinsWonFromWheel message) {
            ShowRespinBackground();
        }

        #endregion
    }
}
