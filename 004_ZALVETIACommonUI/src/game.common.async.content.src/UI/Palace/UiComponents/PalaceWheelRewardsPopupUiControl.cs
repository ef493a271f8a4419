/*
 * Declares a rewards info popup built on PopupV3Layout. InitializeComponents walks from
 * rewardsInfoPopup to infoTooltip and then to its close button. Three one-line methods send Open,
 * Close or Up events to those nodes.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource("Palace/Wheel/rewardsInfoPopup.object", AsyncStates.None)]
    public class PalaceWheelRewardsPopupUiControl : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Open = "open";
            public const string Close = "close";
            public const string Up = "up";
        }

        public PalaceWheelRewardsPopupUiControl(ContainerNode node) : base(node)
        {
        }

        #region Injector

        #region Node names

        protected BoundsLayoutElementNode _rewardsInfoPopup;
        protected ControlNode _infoTooltip;
        protected ButtonNode _closeBtn;

        #endregion

        /// <summary>
        /// Each lookup searches inside the node found just before it. The close button's id is
        /// CloseBtn with a capital C, unlike the field name.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rewardsInfoPopup = _sceneObject.FindById<BoundsLayoutElementNode>("rewardsInfoPopup");
            _infoTooltip = _rewardsInfoPopup.FindById<ControlNode>("infoTooltip");
            _closeBtn = _infoTooltip.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }

        #endregion

        #region state machine api

        /// <summary>
        /// Open and Close go to the tooltip's state machine, and Up goes to the close button's.
        /// </summary>
        public void InfoTooltip_Open() => _infoTooltip.StateMachine.SendEvent(States.Open);

        public void InfoTooltip_Close() => _infoTooltip.StateMachine.SendEvent(States.Close);

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        #endregion
    }
}
