/*
 * Draws the text lines supplied by an IDebugDisplay as a semi-transparent overlay, stacked
 * downward from Y 0 each frame. A private content manager reads the bitmap font from asset
 * storage, and the glyph map and colour-modulation effect are only created in
 * LoadComponentGfxContent, so Draw relies on that having run first. Each Draw pushes alpha-blend
 * render states, renders every line, then pops them. Disposing with disposing set releases the
 * content manager.
 */
using System.IO;

using Monosyne;
using Monosyne.Content;
using Monosyne.Graphics;
using Monosyne.Renderers;
using Monosyne.Storage;

using Color = Monosyne.Color;

namespace Slots.Common.Utils
{
    public class DebugConsoleComponent : DrawableGameComponent
    {
        private const string FontName = "WhiteBlackDebugFont.fnt";
        
        private readonly IDebugDisplay _debugDisplay;

        /// <summary>
        /// White at alpha 160 of 255, about 63% opaque, so the scene shows through the text.
        /// </summary>
        private readonly Color Color = new Color(255, 255, 255, 160);

        private GlyphMapRenderContext _renderContext;
        private TextRenderer _textRenderer;
        private Effect _effect;

        private readonly TwoDimensionalModel _model;

        private readonly IContentManager _contentManager;

        public DebugConsoleComponent(Game game, IDebugDisplay debugDisplay)
            : base(game)
        {
            // Owned by this component and disposed in Dispose, so the font lives exactly as long
            // as the overlay.
            this._contentManager = new ContentManager(game, (IStorage)game.Platform.FileSystem.AssetStorage);
            
            this._debugDisplay = debugDisplay;

            _model = new TwoDimensionalModel();

            this._textRenderer = new TextRenderer();
        }

        protected override void LoadComponentGfxContent()
        {
            base.LoadComponentGfxContent();

            _renderContext = new GlyphMapRenderContext();
            _renderContext.UseKerning = false;
            _renderContext.UseAdvance = true;
            _renderContext.LetterSpacing = 1;
            _renderContext.GlyphMap = (AbstractGlyphMap)_contentManager.Load<GlyphMap>(FontName, (Stream)null);
            
            _effect = new ColorModulation(RenderSupport);
        }

        public override void Draw(GameTime time, SpriteBatchManager manager)
        {
            // The pushed effect and alpha blending apply to every line; the matching PopStates
            // restores the previous states.
            manager.PushStates(_effect, RenderSupport.BlendStatesManager.AlphaBlend, (SamplerState)null, (RasterizerState)null, (StencilState)null);

            // The model position persists between frames, so Y is reset here or lines would drift
            // further down every frame.
            _model.Position.Y = 0;
            foreach (string str in this._debugDisplay.GetDebugLines())
            {
                TextRenderParameters renderParameters = _renderContext.GetRenderParameters(str);

                _textRenderer.Draw(renderParameters, _model.Position, _model.Origin,
                                   _model.Transform, Color, _model.Size, manager);

                _model.Position.Y += renderParameters.TextGlyphs.Size.Height;
            }

            manager.PopStates();

            base.Draw(time, manager);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Content is only released on explicit disposal; the finalizer path stops after the
            // base call.
            if (!disposing)
            {
                return;
            }

            _contentManager.Dispose();
        }
    }

}
