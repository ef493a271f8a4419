/*
 * Shows the main wild meter counter as text in the scene node counter_main. The indicator node and
 * the text node are both looked up lazily, so the scene must contain them by the time Fly,
 * SetColor or SetWildCounter is first called.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot332.Wild.View
{
    public class Slot332MainWildMeterViewController : Slot332MainWildMeterControllerBase
    {
        private readonly Lazy<TextRendererNode> _counterText;

        public Slot332MainWildMeterViewController(ISlotSceneProvider sceneProvider, IFramePulse framePulse, string tag) 
            : base(sceneProvider, framePulse, tag)
        {
            Tag = tag;
            
            Node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>($"main_indicator"));
            _counterText = new Lazy<TextRendererNode>(() => sceneProvider.SlotScene.FindById<TextRendererNode>($"counter_main"));
        }

        
        public override void SetWildCounter(int count)
        {
            // The count is written in its default decimal form, so 7 shows as "7" and negative
            // values keep their minus sign.
            _counterText.Value.TextLineRenderer.Text = count.ToString();
        }
    }
}
