/*
 * Wraps the remote-icon tab button scene object. InitializeComponents finds the petBtn button and
 * its imageHolder and timerHolder children. Every state change is a string event sent to petBtn's
 * state machine. Each base state setter delegates to one PetBtn_ method, and the PetBtn_ methods
 * stay public so callers can also send the remaining events directly. SetBackground puts a web
 * image into imageHolder, and both holders are exposed for callers to fill.
 */
using Monosyne.Components;
using Monosyne.Fsm;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    /// <summary>
    /// Binds this control to the icon.object scene resource under UserCenterTabButtons/RemoteIcon;
    /// the NotUniquePerMoment argument is passed as it stands.
    /// </summary>
    [SceneResource("UserCenterTabButtons/RemoteIcon/icon.object"), NotUniquePerMoment(3)]
    public class RemoteIconUserCenterTabButton : BaseUserCenterTabButtonUiControl, IOverlayingButton
    {
        /// <summary>
        /// Состояния PetBtn
        /// </summary>
        public static class States
        {
            public const string PetCommon = "petCommon";
            public const string Empty = "empty";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string DisTxt = "DisTxt";
            public const string DisNoTxt = "DisNoTxt";
            public const string MaintenanceTxt = "maintenanceTxt";
            public const string MaintenanceNoTxt = "maintenanceNoTxt";
            public const string Loading = "Loading";
            public const string Disable = "disable";
        }

        #region Объявление компонентов

        /// <summary>
        /// Assigned in InitializeComponents and null until then, so state methods and click
        /// subscriptions depend on initialization having run.
        /// </summary>
        protected ButtonNode _petBtn;
        protected RenderStatesNode _imageHolder;
        protected ControlNode _timerHolder;


        protected override ButtonNode Button => _petBtn;
        public RenderStatesNode ImageHolder => _imageHolder;
        /// <summary>
        /// The timer holder is exposed typed as ContainerNode so callers can place a timer node
        /// inside the button.
        /// </summary>
        public ContainerNode TimerPlaceholder => _timerHolder;


        #endregion

        public RemoteIconUserCenterTabButton(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        #region Установка состояний через StateMachine контрола

        public override void SetBackground(WebImageNode background)
        {
            // A null background leaves the current image in place instead of clearing the holder.
            if (background is null)
            {
                return;
            }

            // ImmidiateDestroy is passed as the removal mode for whatever child imageHolder held
            // before.
            _imageHolder.SetSingleChild(background, ComponentRemoveMode.ImmidiateDestroy);
        }

        public override void SetStateLoading()
        {
            PetBtn_Loading();
        }

        public override void SetStateMaintenance()
        {
            PetBtn_MaintenanceTxt();
        }

        public override void SetStateLocked()
        {
            // Locked maps to the DisTxt event, not to the separate "disable" event.
            PetBtn_DisTxt();
        }

        public override void SetStateReady()
        {
            PetBtn_Up();
        }

        public override void SetStateDisabled()
        {
            // Disabled uses its own "disable" event here, while the album and coin dozer buttons
            // send DisTxt for the same call.
            PetBtn_Disable();
        }

        public void PetBtn_PetCommon()
        {
            _petBtn.StateMachine.SendEvent(States.PetCommon);
        }

        /// <summary>
        /// Пустое состояниеs
        /// </summary>
        public void PetBtn_Empty()
        {
            _petBtn.StateMachine.SendEvent(States.Empty);
        }

        public void PetBtn_NoSoundHover()
        {
            _petBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void PetBtn_YesSoundHover()
        {
            _petBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        /// <summary>
        /// "боковое меню - верхнее состояние"
        /// </summary>
        public void PetBtn_Up()
        {
            _petBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// "Боковое меню - состояние лок Txt"
        /// </summary>
        public void PetBtn_DisTxt()
        {
            _petBtn.StateMachine.SendEvent(States.DisTxt);
        }

        /// <summary>
        /// Боковое меню - состояние лок NoTxt
        /// </summary>
        public void PetBtn_DisNoTxt()
        {
            _petBtn.StateMachine.SendEvent(States.DisNoTxt);
        }

        /// <summary>
        /// "Боковое меню -  Техработы Txt"
        /// </summary>
        public void PetBtn_MaintenanceTxt()
        {
            _petBtn.StateMachine.SendEvent(States.MaintenanceTxt);
        }

        /// <summary>
        /// "Боковое меню - Техработы NoTxt"
        /// </summary>
        public void PetBtn_MaintenanceNoTxt()
        {
            _petBtn.StateMachine.SendEvent(States.MaintenanceNoTxt);
        }

        /// <summary>
        /// лоадер
        /// </summary>
        public void PetBtn_Loading()
        {
            _petBtn.StateMachine.SendEvent(States.Loading);
        }

        /// <summary>
        /// блокировка кнопки
        /// </summary>
        public void PetBtn_Disable()
        {
            _petBtn.StateMachine.SendEvent(States.Disable);
        }

        #endregion

        /// <summary>
        /// Инициализация компонентов
        /// </summary>
        protected override void InitializeComponents()
        {
            // petBtn is looked up first because imageHolder and timerHolder are searched inside it
            // rather than in the whole scene object.
            _petBtn = _sceneObject.FindById<ButtonNode>("petBtn");
            _imageHolder = _petBtn.FindById<RenderStatesNode>("imageHolder");
            _timerHolder = _petBtn.FindById<ControlNode>("timerHolder");

            // Base initialization runs only after all three fields are assigned.
            base.InitializeComponents();
        }
    }
}
