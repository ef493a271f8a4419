using ZALVETIA.Common.UI.UserInterface.Lobby;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Palace
{
    /// <summary>
    /// Узел контрола палаццо виджета для лобби на рутопе
    /// </summary>
    [SceneResource("WidgetSidebar/Widgets/palaceToasterRooftop.object", AsyncStates.NoneSync)]
    public class PalaceWidgetRooftopUiControl : LayoutElementUiControl, IHoursMinutesSecondsTimer, IFormatTimer
    {
        #region IDs

        /// <summary>
        /// Путь до текстового контрола часов таймера
        /// </summary>
        protected BitmapTextNode _hours;

        /// <summary>
        /// Путь до текстового контрола минут таймера
        /// </summary>
        protected BitmapTextNode _minutes;

        /// <summary>
        /// Путь до текстового контрола секунд таймера
        /// </summary>
        protected BitmapTextNode _seconds;

        #endregion

        public PalaceWidgetRooftopUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) {}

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

        #endregion

        #region Изменения состояний таймера

        /// <summary>
        /// Переключает на состояние, которое показывает часы, минуты и секунды
        /// </summary>
        public void SwitchToHoursMinutesSecondsState()
        {
        }

        #endregion

        #region IDs

        protected override void InitializeComponents()
        {
            _hours = _sceneObject.FindById<BitmapTextNode>("hours");
            _minutes = _sceneObject.FindById<BitmapTextNode>("minutes");
            _seconds = _sceneObject.FindById<BitmapTextNode>("seconds");

            base.InitializeComponents();
        }

        #endregion
    }
}
