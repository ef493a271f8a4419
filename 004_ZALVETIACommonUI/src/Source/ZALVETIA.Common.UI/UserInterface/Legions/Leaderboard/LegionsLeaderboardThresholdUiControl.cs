/*
 * Threshold divider row of the leaderboard list. It shows the info's Threshold as formatted text
 * and moves DividerIconImage into the SKU icon holder, which the base class empties on disposal.
 * Its nodes are looked up by id in InitializeComponents.
 */
using ZALVETIA.Common.UI.Model.Legions;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Leaderboard 
{
    [SceneResource("Legions/Leaderboard/divider.object", AsyncStates.Default)]
    public class LegionsLeaderboardThresholdUiControl : LegionsLeaderboardBaseItemUiControl
    {
        protected ControlNode _bgHolder;
        protected ControlNode _iconSKUHolder;
        protected BitmapTextNode _amountPoints;
        
        public ContainerNode BackgroundHolder => _bgHolder;

        protected override ContainerNode GetFeatureIconHolder()
        {
            return _iconSKUHolder;
        }

        public LegionsLeaderboardThresholdUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected override void SetFeatureInfo()
        {
            _amountPoints.TextRenderer.Text = CurrentUserInfo.Threshold.ToCommaSeparatedString();
            
            // If DividerIconImage is null, any icon already in the holder stays there.
            SetImage(CurrentUserInfo.DividerIconImage, GetFeatureIconHolder());
        }

        protected override void InitializeComponents()
        {
            // The fields are null until these lookups run, and SetFeatureInfo depends on them, so
            // initialization must come before SetData.
            _bgHolder = _sceneObject.FindById<ControlNode>("bgHolder");
            _iconSKUHolder = _sceneObject.FindById<ControlNode>("iconSKUHolder");
            _amountPoints = _sceneObject.FindById<BitmapTextNode>("amountPoints");
            
            base.InitializeComponents();
        }
    }
}
