/*
 * Bundles the four processors used when showing and hiding a node, widget or component, with
 * FakeProcessor as the default for any slot not supplied. The popup factory builds real scale,
 * hide-scale and fade processors. The screen factory builds only a real canvas processor.
 * ReleaseAll releases every slot, and the fakes ignore it.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;

namespace Slots.Common.StagesBase.ShowingProcessors
{
    public class NodeShowingProcessors
    {
        public INodeShowingProcessor<AbstractNode> ScaleProcessor { get; } = new FakeProcessor<AbstractNode>();
        public INodeShowingProcessor<AbstractNode> HideScaleProcessor { get; } = new FakeProcessor<AbstractNode>();
        public INodeShowingProcessor<FadeWidgetNode> FadeProcessor { get; } = new FakeProcessor<FadeWidgetNode>();
        public INodeShowingProcessor<GameComponent> CanvasProcessor { get; } = new FakeProcessor<GameComponent>();
        
        public NodeShowingProcessors(INodeShowingProcessor<AbstractNode> scaleProcessor,
                                     INodeShowingProcessor<AbstractNode> hideScaleProcessor,
                                     INodeShowingProcessor<FadeWidgetNode> fadeProcessor,
                                     INodeShowingProcessor<GameComponent> canvasProcessor)
        {
            // Property initializers run before this body, so a null argument keeps the
            // FakeProcessor instead of storing null.
            ScaleProcessor = scaleProcessor ?? ScaleProcessor;
            HideScaleProcessor = hideScaleProcessor ?? HideScaleProcessor;
            FadeProcessor = fadeProcessor ?? FadeProcessor;
            CanvasProcessor = canvasProcessor ?? CanvasProcessor;
        }
        
        public void ReleaseAll()
        {
            ScaleProcessor.Release();
            HideScaleProcessor.Release();
            FadeProcessor.Release();
            CanvasProcessor.Release();
        }

        public static NodeShowingProcessors GetPopupShowingProcessors(IFramePulse pulse, float fade)
        {
            // Both scale processors get the default face-lift flag of false. The popup therefore
            // grows once from 0.3 to its scale and closes immediately. The hiding namespace is not
            // imported, hence the qualified name.
            return new NodeShowingProcessors(new ScaleProcessor(pulse), new HidingProcessors.HideScaleProcessor(pulse), new FadeProcessor(pulse, fade), null);
        }

        public static NodeShowingProcessors GetScreenShowingProcessors(IFramePulse pulse, float fade)
        {
            return new NodeShowingProcessors(null, null, null, new CanvasProcessor());
        }
    }
}
