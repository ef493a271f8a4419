/*
 * A read-only text row for the service popup. SetText writes one line of text, and SetCustomWidth
 * scales both the row's width and the text area's width by the same factor, leaving the heights
 * unchanged.
 */
using Monosyne.Scene.Container;
using Monosyne.Scene.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    [SceneResourceAttribute("Dev/Popups/Service/textContent.object", AsyncStates.NeedOpenAsync)]
    [NotUniquePerMoment(30)]
    public class TextServicePopupUiControl : ServicePopupUiControl
    {
        protected BitmapTextNode _str3Text;

        public TextServicePopupUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetCustomWidth(float widthFactor)
        {
            var old_rect = BoundingRect;
            // Widths are cut to int after scaling: a row 300 wide with factor 0.5 becomes 150, and
            // a row 301 wide also becomes 150.
            BoundingRect = new Monosyne.Rectangle(BoundingRect.X, old_rect.Y, (int)(old_rect.Width * widthFactor),
                old_rect.Height);

            var old_size = _str3Text.TextRenderer.Size;
            _str3Text.TextRenderer.Size = new Monosyne.Size((int)(old_size.Width * widthFactor), old_size.Height);
        }

        public void SetText(string text)
        {
            _str3Text.TextLineRenderer.Text = text;
        }

        protected override void InitializeComponents()
        {
            _str3Text = _sceneObject.FindById<BitmapTextNode>("Str3Text");
            base.InitializeComponents();
        }
    }
}
