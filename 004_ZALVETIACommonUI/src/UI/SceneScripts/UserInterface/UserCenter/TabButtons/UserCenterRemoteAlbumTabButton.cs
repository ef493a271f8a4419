/*
 * Drives the album tab button scene. InitializeComponents resolves a chain of nodes from rootIcon
 * down to TabButton, and inside it the background holder, two indicators and a timer holder. The
 * button's own state machine receives the TabButton_ events. The convert and go-shop indicators
 * each have a separate state machine that accepts Hide plus one show event. The base state setters
 * map onto TabButton_ methods, and UpdateGoShopBadge turns an item count into the go-shop
 * indicator state.
 */
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    /// <summary>
    /// Binds this control to the AlbumIcon scene resource; unlike the remote icon button, it
    /// carries no NotUniquePerMoment attribute.
    /// </summary>
    [SceneResource("UserCenterTabButtons/AlbumIcon/icon.object")]
    public class UserCenterRemoteAlbumTabButton : BaseUserCenterTabButtonUiControl, IOverlayingButton
    {
        /// <summary>
        /// One table serves three state machines. The first group goes to the tab button, Hide goes
        /// to both indicators, Convert goes only to the convert indicator and GoShop only to the
        /// go-shop indicator.
        /// </summary>
        public static class States
        {
            public const string HerculesAlbum = "herculesAlbum";
            public const string Empty = "empty";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string DisTxt = "DisTxt";
            public const string DisNoTxt = "DisNoTxt";
            public const string MaintenanceTxt = "maintenanceTxt";
            public const string MaintenanceNoTxt = "maintenanceNoTxt";
            public const string Loading = "Loading";
            public const string Hide = "hide";
            public const string Convert = "convert";
            public const string GoShop = "goShop";
        }

        #region Объявление компонентов

        /// <summary>
        /// Outer layout node; the tab button and every other node are searched beneath it.
        /// </summary>
        protected BoundsLayoutElementNode _rootIcon;

        protected ButtonNode _tabButton;
        
        protected RenderStatesNode _iconBgHolder;
        protected ControlNode _convertIndicator;
        protected ControlNode _goShopIndicator;
        protected ControlNode _timerHolder;

        protected override ButtonNode Button => _tabButton;

        /// <summary>
        /// The RenderStatesNode is exposed as a ContainerNode, so callers add background content
        /// through the container API.
        /// </summary>
        public ContainerNode BackgroundImageHolder => _iconBgHolder;
        public ContainerNode TimerPlaceholder => _timerHolder;

        #endregion

        public UserCenterRemoteAlbumTabButton(AbstractNode rootNode) 
            : base(rootNode)
        {
        }

        #region Установка состояний через StateMachine контрола

        public override void SetStateLoading()
        {
            TabButton_Loading();
        }

        public override void SetStateMaintenance()
        {
            TabButton_MaintenanceTxt();
        }

        public override void SetStateLocked()
        {
            TabButton_DisTxt();
        }

        public override void SetStateReady()
        {
            TabButton_Up();
        }
        
        public override void SetStateDisabled()
        {
            // Disabled sends DisTxt, the same event as SetStateLocked, so the two states look the
            // same on this button.
            TabButton_DisTxt();
        }
        

        /// <summary>
        /// Any positive count shows the badge, and zero or a negative count hides it. For example,
        /// 3 sends GoShop and 0 sends Hide; the count itself is never displayed.
        /// </summary>
        public void UpdateGoShopBadge(int itemsToBuy)
        {
            if (itemsToBuy > 0)
            {
                GoShopIndicator_GoShop();
            }
            else
            {
                GoShopIndicator_Hide();
            }
        }
		
        public void TabButton_HerculesAlbum()
        {
            _tabButton.StateMachine.SendEvent(States.HerculesAlbum);
        }
        
        /// <summary>
        /// Пустое состояниеs
        /// </summary>
        public void TabButton_Empty()
        {
            _tabButton.StateMachine.SendEvent(States.Empty);
        }
        
        public void TabButton_NoSoundHover()
        {
            _tabButton.StateMachine.SendEvent(States.NoSoundHover);
        }
        
        public void TabButton_YesSoundHover()
        {
            _tabButton.StateMachine.SendEvent(States.YesSoundHover);
        }
        
        /// <summary>
        /// "боковое меню - верхнее состояние"
        /// </summary>
        public void TabButton_Up()
        {
            _tabButton.StateMachine.SendEvent(States.Up);
        }
        
        /// <summary>
        /// "Боковое меню - состояние лок Txt"
        /// </summary>
        public void TabButton_DisTxt()
        {
            _tabButton.StateMachine.SendEvent(States.DisTxt);
        }
        
        /// <summary>
        /// Боковое меню - состояние лок NoTxt
        /// </summary>
        public void TabButton_DisNoTxt()
        {
            _tabButton.StateMachine.SendEvent(States.DisNoTxt);
        }
        
        /// <summary>
        /// "Боковое меню -  Техработы Txt"
        /// </summary>
        public void TabButton_MaintenanceTxt()
        {
            _tabButton.StateMachine.SendEvent(States.MaintenanceTxt);
        }
        
        /// <summary>
        /// "Боковое меню - Техработы NoTxt"
        /// </summary>
        public void TabButton_MaintenanceNoTxt()
        {
            _tabButton.StateMachine.SendEvent(States.MaintenanceNoTxt);
        }
        
        /// <summary>
        /// лоадер
        /// </summary>
        public void TabButton_Loading()
        {
            _tabButton.StateMachine.SendEvent(States.Loading);
        }
        
        

        /// <summary>
        /// Indicator events go to each indicator's own state machine, so indicators change
        /// independently of the tab button's state.
        /// </summary>
        public void ConvertIndicator_Hide()
        {
            _convertIndicator.StateMachine.SendEvent(States.Hide);
        }

        public void ConvertIndicator_Convert()
        {
            _convertIndicator.StateMachine.SendEvent(States.Convert);
        }

        public void GoShopIndicator_Hide()
        {
            _goShopIndicator.StateMachine.SendEvent(States.Hide);
        }

        public void GoShopIndicator_GoShop()
        {
            _goShopIndicator.StateMachine.SendEvent(States.GoShop);
        }

        #endregion

        /// <summary>
        /// Инициализация компонентов
        /// </summary>
        protected override void InitializeComponents()
        {
            // Lookups run from the outside in: rootIcon, then TabButton inside it, then the four
            // children inside TabButton. Each later search needs the node found before it.
            _rootIcon = _sceneObject.FindById<BoundsLayoutElementNode>("rootIcon");
            _tabButton = _rootIcon.FindById<ButtonNode>("TabButton");
            _iconBgHolder = _tabButton.FindById<RenderStatesNode>("IconBgHolder");
            _convertIndicator = _tabButton.FindById<ControlNode>("convertIndicator");
            _goShopIndicator = _tabButton.FindById<ControlNode>("goShopIndicator");
            _timerHolder = _tabButton.FindById<ControlNode>("timerHolder");

            base.InitializeComponents();
        }
    }
}
