/*
 * Lays out up to three timer text holders separated by colon nodes, all found under one
 * ColorAdjustment node whose color the caller sets and reads. A caller first picks a one-, two- or
 * three-holder layout, which blanks or fills the separators and the unused holders, and then
 * writes each used holder's text. Calling a layout method after writing can wipe text already set,
 * because the smaller layouts blank holders 2 and 3.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
    [NotUniquePerMoment(10)]
    [SceneResource("LobbyCustomization/SharedAssets/genericTimer.object", AsyncStates.LoadingAtStart)]
    public class GenericTimerUiControl : UiControl
    {
        private const string Dots = ":";
        
        protected ControlNode _colorAdjustment;
        protected BitmapTextNode _timer3;
        protected BitmapTextNode _dots2;
        protected BitmapTextNode _timer2;
        protected BitmapTextNode _dots1;
        protected BitmapTextNode _timer1;
        
        public GenericTimerUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The color is stored on the ColorAdjustment node that all five text nodes are looked up
        /// under, and GetColor reads back that same value.
        /// </summary>
        public void SetColor(Color color)
        {
            _colorAdjustment.TransformModel.Color = color;
        }

        public Color GetColor()
        {
            return _colorAdjustment.TransformModel.Color;
        }

        public void SetHolder1Text(string text)
        {
            _timer1.TextRenderer.Text = text;
        }

        public void SetHolder2Text(string text)
        {
            _timer2.TextRenderer.Text = text;
        }

        public void SetHolder3Text(string text)
        {
            _timer3.TextRenderer.Text = text;
        }
        
        /// <summary>
        /// Blanks both separators and holders 2 and 3, so only holder 1 can keep text. It leaves
        /// any Hidden flags set by earlier layouts unchanged.
        /// </summary>
        public void SetOneTextsHolderState()
        {
            _dots1.TextRenderer.Text = _timer2.TextRenderer.Text = string.Empty;
            _dots2.TextRenderer.Text = _timer3.TextRenderer.Text = string.Empty;
        }

        /// <summary>
        /// Writes the colon into the first separator and hides it when showDots is false. Holder 3
        /// and the second separator are blanked, but the second separator's Hidden flag stays as it
        /// was.
        /// </summary>
        public void SetTwoTextsHolderState(bool showDots)
        {
            _dots1.TextRenderer.Text = Dots;
            _dots1.Hidden = !showDots;
            _dots2.TextRenderer.Text = _timer3.TextRenderer.Text = string.Empty;
        }

        /// <summary>
        /// Neither this method nor the others touch holder texts here, so holders 2 and 3 stay
        /// empty after a smaller layout until SetHolder2Text or SetHolder3Text fills them.
        /// </summary>
        public void SetThreeTextsHolderState(bool showDots)
        {
            _dots1.TextRenderer.Text = _dots2.TextRenderer.Text = Dots;
            _dots1.Hidden = _dots2.Hidden = !showDots;
        }

        protected override void InitializeComponents()
        {
            _colorAdjustment = _sceneObject.FindById<ControlNode>("ColorAdjustment");
            _timer3 = _colorAdjustment.FindById<BitmapTextNode>("timer3");
            _dots2 = _colorAdjustment.FindById<BitmapTextNode>("dots2");
            _timer2 = _colorAdjustment.FindById<BitmapTextNode>("timer2");
            _dots1 = _colorAdjustment.FindById<BitmapTextNode>("dots1");
            _timer1 = _colorAdjustment.FindById<BitmapTextNode>("timer1");
            
            base.InitializeComponents();
        }
    }
}
