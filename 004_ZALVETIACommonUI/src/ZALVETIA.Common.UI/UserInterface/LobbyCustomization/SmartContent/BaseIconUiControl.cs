using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    /// <summary>A feature icon of the lobby customization, laid out as one layout element: its button, the holders
    /// of its picture and its overlays, its caption and its active/inactive/disabled look.</summary>
    public abstract class BaseIconUiControl : LayoutElementUiControl
    {
        protected BaseIconUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected abstract ButtonNode IconButtonNode { get; }
        public abstract ContainerNode OverlaysHolderNode { get; }
        public abstract ContainerNode IconHolderNode { get; }

        public abstract void SetIconText(string featureName);
        public abstract void SetTextState(string stateName);
        public abstract void SetIconActive();
        public abstract void SetIconInactive();
        public abstract void SetIconDisabled();
    }
}
