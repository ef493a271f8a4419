/*
 * A fluent builder that collects up to four optional showing processors (fade, scale, hide-scale,
 * canvas), the first three sharing one frame pulse, and packs them into a NodeShowingProcessors.
 * Each With call replaces the earlier processor of its kind, and any kind not requested is passed
 * on as null. Get does not clear the builder, so Reset is needed before building a different set
 * with the same instance.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.StagesBase.HidingProcessors;
using Slots.Common.StagesBase.ShowingProcessors;

namespace Slots.Common.StagesBase
{
    public class NodeShowingProcessorsBuilder: INodeShowingProcessorsBuilder
    {
        private readonly IFramePulse _framePulse;

        private INodeShowingProcessor<FadeWidgetNode> _fadeProcessor;
        private INodeShowingProcessor<AbstractNode> _scaleProcessor;
        private INodeShowingProcessor<AbstractNode> _hideScaleProcessor;
        private INodeShowingProcessor<GameComponent> _canvasProcessor;
        
        /// <summary>
        /// This does the same as the constructor and starts with no processors set.
        /// </summary>
        public static NodeShowingProcessorsBuilder Empty(IFramePulse framePulse)
        {
            return new NodeShowingProcessorsBuilder(framePulse);
        }

        public NodeShowingProcessorsBuilder(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        public NodeShowingProcessorsBuilder WithFade(float fade = 0.8f)
        {
            // The fade is clamped to 0..1, so 1.5 becomes 1 and -0.2 becomes 0.
            _fadeProcessor = new FadeProcessor(_framePulse, MathHelper.Clamp(fade, 0, 1));
            return this;
        }

        public NodeShowingProcessorsBuilder WithScale(bool faceLiftAnimation = false)
        {
            _scaleProcessor = new ScaleProcessor(_framePulse, faceLiftAnimation);
            return this;
        }
        
        public NodeShowingProcessorsBuilder WithHideScale(bool faceLiftAnimation = false)
        {
            _hideScaleProcessor = new HideScaleProcessor(_framePulse, faceLiftAnimation);
            return this;
        }

        public NodeShowingProcessorsBuilder WithCanvas()
        {
            _canvasProcessor = new CanvasProcessor();
            return this;
        }

        public NodeShowingProcessors Get()
        {
            // The arguments go in the order scale, hide-scale, fade, canvas.
            return new NodeShowingProcessors(_scaleProcessor, _hideScaleProcessor, _fadeProcessor, _canvasProcessor);
        }

        public void Reset()
        {
            _scaleProcessor = null;
            _hideScaleProcessor = null;
            _fadeProcessor = null;
            _canvasProcessor = null;
        }
    }
}
