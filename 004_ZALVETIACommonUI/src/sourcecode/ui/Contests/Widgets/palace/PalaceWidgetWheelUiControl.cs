using ZALVETIA.Common.UI.UserInterface.Lobby;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Palace
{
    /// <summary>
    /// Узел контрола колеса таймера палаццо виджета для лобби
    /// </summary>
    [DynamicSceneResource("WidgetSidebar/Widgets/palaceToasterWheel{Pegasus}.object", AsyncStates.NoneSync)]
    public class PalaceWidgetWheelUiControl : LayoutElementUiControl, IDaysHoursMinutesSecondsTimer, IHoursMinutesSecondsTimer, IFormatTimer
    {
        #region IDs

        /// <summary>
        /// Путь до контрола колеса виджета
        /// </summary>
        protected ControlNode _wheel;

        /// <summary>
        /// Путь до контрола timer колеса виджета
        /// </summary>
        protected ControlNode _timer;

        /// <summary>
        /// Путь до текстового контрола секунд таймера колеса
        /// </summary>
        protected MultilineBitmapTextNode _seconds;

        /// <summary>
        /// Путь до текстового контрола минут таймера колеса
        /// </summary>
        protected MultilineBitmapTextNode _minutes;

        /// <summary>
        /// Путь до текстового контрола часов таймера колеса
        /// </summary>
        protected MultilineBitmapTextNode _hours;

        /// <summary>
        /// Путь до текстового контрола дней таймера колеса
        /// </summary>
        protected MultilineBitmapTextNode _days;

        #endregion

        public PalaceWidgetWheelUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) {}

        #region Обновление таймера

        /// <summary>
        /// Строка секунд в таймере
        /// </summary>
        public string SecondsText
        {
            set => _seconds.TextRenderer.Text = value;
        }

        /// <summary>
        /// Строка минут в таймере
        /// </summary>
        public string MinutesText
        {
            set => _minutes.TextRenderer.Text = value;
        }

        /// <summary>
        /// Строка часов в таймере
        /// </summary>
        public string HoursText
        {
            set => _hours.TextRenderer.Text = value;
        }

        /// <summary>
        /// Строка дней в таймере
        /// </summary>
        public string DaysText
        {
            set => _days.TextRenderer.Text = value;
        }

        #endregion

        #region Изменения состояний таймера

        /// <summary>
        /// Переключает на состояние, которое показывает часы, минуты и секунды
        /// </summary>
        public void SwitchToHoursMinutesSecondsState()
        {
            Timer_Hours();
        }

        /// <summary>
        /// Переключает на состояние, которое показывает только дни
        /// </summary>
        public void SwitchToDaysFormat()
        {
            Timer_Days();
        }

        #endregion

        #region StateMachineMethods

        public void Timer_Hours()
        {
            _timer.StateMachine.SendEvent<string>(States.Hours);
        }

        public void Timer_Days()
        {
            _timer.StateMachine.SendEvent<string>(States.Days);
        }

        #endregion

        #region IDs

        protected override void InitializeComponents()
        {
            _wheel = _sceneObject.FindById<ControlNode>("wheel");
            _timer = _wheel.FindById<ControlNode>("timer");
            _seconds = _timer.FindById<MultilineBitmapTextNode>("seconds");
            _minutes = _timer.FindById<MultilineBitmapTextNode>("minutes");
            _hours = _timer.FindById<MultilineBitmapTextNode>("hours");
            _days = _timer.FindById<MultilineBitmapTextNode>("days");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Hours = "hours";
            public const string Days = "days";
        }

        #endregion
    }
}
