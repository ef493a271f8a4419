/*
 * Wraps the bonus separator scene object and exposes its single button, "bonusBtn". The button's
 * visual state can be reset with BonusBtn_Up, and this class adds no click handling of its own.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage
{
    [SceneResource("QuestCenter/DailyPage/bonusSeparator.object")]
    public class QuestCenterSeparatorUiControl : LayoutElementUiControl
    {
        public QuestCenterSeparatorUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) { }

        #region NODES

        protected ButtonNode _bonusBtn;
        public static class States
        {
            public const string Up = "up";
        }

        public void BonusBtn_Up()
        {
            _bonusBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// The button is searched directly under the scene object and assigned before the base
        /// setup runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bonusBtn = _sceneObject.FindById<ButtonNode>("bonusBtn");

            base.InitializeComponents();
        }
        #endregion
    }
}
