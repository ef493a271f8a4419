/*
 * Base class for leaderboard list rows. Each row receives one LegionsLeaderboardUserInfo through
 * SetData and fills itself in a fixed order: feature info, then user info, then rewards.
 * Subclasses must supply the feature step and its icon holder, and the other two steps do nothing
 * by default. Disposal empties that holder before the base class is disposed.
 */
using ZALVETIA.Common.UI.Model.Legions;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Leaderboard 
{
    public abstract class LegionsLeaderboardBaseItemUiControl : ScrollItemUiControl, IDataView<LegionsLeaderboardUserInfo>
    {
        protected LegionsLeaderboardBaseItemUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected abstract ContainerNode GetFeatureIconHolder();
        
        public LegionsLeaderboardUserInfo CurrentUserInfo { get; private set; }

        public void SetData(LegionsLeaderboardUserInfo info)
        {
            // Stored before the three steps run, because overrides read CurrentUserInfo rather
            // than taking a parameter.
            CurrentUserInfo = info;
            SetFeatureInfo();
            SetUserInfo();
            SetRewards();
        }
        
        protected abstract void SetFeatureInfo();

        protected virtual void SetUserInfo()
        {
            
        }

        protected virtual void SetRewards()
        {
            
        }
        
        protected void SetImage(WebImageNode image, ContainerNode node)
        {
            // A null image leaves the holder as it was. Otherwise the node is first detached from
            // its current ContainerNode parent, so it never has two parents.
            if (image != null)
            {
                (image.Parent as ContainerNode)?.RemoveChild(image);
                node.AddChild(image);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                GetFeatureIconHolder().RemoveAllChildren();
            }
            
            base.Dispose(disposing);
        }
    }
}
