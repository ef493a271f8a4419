using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.Gallery
{
    // A gallery event not collected yet: a closed card with the event's date; the gallery takes its root node out.
    [SceneResource("TimeTravelBonus/TtbGallery/notCollectedEvent.object")]
    public class TtbNotCollectedUiControl : UiControl
    {
        protected ControlNode _notCollected;
        protected BitmapTextNode _dateText;

        public ControlNode RootObject => _notCollected;

        public TtbNotCollectedUiControl(AbstractNode root) : base(root)
        {
        }

        public void SetDateText(string date)
        {
            _dateText.TextRenderer.Text = date;
        }

        protected override void InitializeComponents()
        {
            _notCollected = _sceneObject.FindById<ControlNode>("notCollected");
            _dateText = _notCollected.FindById<BitmapTextNode>("dateText");
            base.InitializeComponents();
        }
    }
}
