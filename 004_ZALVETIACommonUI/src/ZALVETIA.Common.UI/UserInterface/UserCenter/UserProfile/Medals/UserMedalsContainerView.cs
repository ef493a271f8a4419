using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.UserProfile.Medals
{
    /// <summary>
    /// The medals part of the user profile popup (UserProfilePopup.MedalsContainerView).
    /// </summary>
    public class UserMedalsContainerView : UiControl
    {
        public UserMedalsContainerView(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
