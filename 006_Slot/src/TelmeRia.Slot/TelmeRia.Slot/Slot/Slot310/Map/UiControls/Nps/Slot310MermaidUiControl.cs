using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Nps
{
    /// <summary>
    /// The mermaid of the slot 310 map that saves the character fallen out of the map and puts it back (Restore).
    /// </summary>
    [NotUniquePerMoment(1)]
    [SceneResource("game310/slot/tilemap/mermaid.object")]
    public class Slot310MermaidUiControl : UiControl
    {
        protected ControlNode _anim;

        public Slot310MermaidUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task RestoreAsync(CancellationToken token) => _anim.PostStateMachineEventAsync("Restore", token);

        public void Anim_Empty() => _anim.PostStateMachineEvent("empty");

        protected override void InitializeComponents()
        {
            _anim = _sceneObject.FindById<ControlNode>("anim");
            base.InitializeComponents();
        }
    }
}
