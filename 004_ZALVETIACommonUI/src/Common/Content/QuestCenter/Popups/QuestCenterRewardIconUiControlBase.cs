/*
 * An abstract contract for reward icon controls built on a layout element. Subclasses decide how
 * to show and hide themselves and how to display an icon, a name and a value.
 */
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.Popups
{
    public abstract class QuestCenterRewardIconUiControlBase : LayoutElementUiControl
    {
        public QuestCenterRewardIconUiControlBase(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        public abstract void Show();
        public abstract void Hide();
        public abstract void SetIcon(LayoutElementUiControlBase icon);
        public abstract void SetName(string name);
        public abstract void SetValue(string value);
    }
}
