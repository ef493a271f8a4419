using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old
{
    /// <summary>
    /// Inner jackpot popup with collected icons
    /// (shows the amount of collected icons as text);
    /// </summary>
    public class InnerJackpotPopupWithCollectedIcons : InnerJackpotPopupWithSkipV3
    {
        private BitmapTextNode _collectedIconsTextNode;

        public InnerJackpotPopupWithCollectedIcons(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _collectedIconsTextNode = _sceneObject.BfSearch<BitmapTextNode>("doubloon_count");
        }

        public void SetCollectedIconsAmount(int value)
        {
            _collectedIconsTextNode.TextRenderer.Text = value.ToString();
        }
    }
}
