/*
 * Fills a leaderboard divider row that marks the score threshold. It writes
 * CurrentUserInfo.Threshold as comma-separated text and places DividerIconImage into the icon
 * holder; InitializeComponents locates both nodes before the base initialisation runs.
 */
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Legions.Leaderboard;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2.Leaderboard
{
    [SceneResource("Legions2/LeaderboardRace/divider.object")]
    public class Legions2LeaderboardThresholdUiControl : LegionsLeaderboardBaseItemUiControl
    {
        protected ControlNode _bgHolder;
        protected ControlNode _iconSKUHolder;
        protected BitmapTextNode _amountPoints;

        /// <summary>
        /// Exposes the background node typed as its ContainerNode base, so callers can reach it
        /// without a ControlNode reference.
        /// </summary>
        public ContainerNode BackgroundHolder => _bgHolder;

        public Legions2LeaderboardThresholdUiControl(ContainerNode rootNode)
            : base(rootNode)
        {
        }

        protected override ContainerNode GetFeatureIconHolder()
        {
            return _iconSKUHolder;
        }

        /// <summary>
        /// Only the threshold and divider icon are set here; this row does not use the name, place
        /// or rewards in CurrentUserInfo.
        /// </summary>
        protected override void SetFeatureInfo()
        {
            _amountPoints.TextRenderer.Text = CurrentUserInfo.Threshold.ToCommaSeparatedString();
            SetImage(CurrentUserInfo.DividerIconImage, GetFeatureIconHolder());
        }

        protected override void InitializeComponents()
        {
            _bgHolder = _sceneObject.FindById<ControlNode>("bgHolder");
            _iconSKUHolder = _sceneObject.FindById<ControlNode>("iconSKUHolder");
            _amountPoints = _sceneObject.FindById<BitmapTextNode>("amountPoints");

            base.InitializeComponents();
        }
    }
}
