/*
 * Wraps one tooltip row scene object. NotUniquePerMoment takes 30 here, against 10 on the mission
 * card. The row exposes its "rewardHolder" layout group as SkuRowHolder so that callers can place
 * entries inside the row.
 */
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage
{
    [SceneResource("QuestCenter/DailyPage/rowContainer.object")]
    [NotUniquePerMoment(30)]
    public class QuestCenterTooltipRowUiControl : Slots.Common.Screen.LayoutElementUiControl
    {
        public QuestCenterTooltipRowUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) { }

        /// <summary>
        /// This returns null until InitializeComponents has run.
        /// </summary>
        public LinearLayoutGroupNode SkuRowHolder => _rewardHolder;

        #region NODES

        protected LinearLayoutGroupNode _rewardHolder;

        protected override void InitializeComponents()
        {
            _rewardHolder = _sceneObject.FindById<LinearLayoutGroupNode>("rewardHolder");

            base.InitializeComponents();
        }
        #endregion
    }
}
