/*
 * Finds the scene's icon effect nodes at initialization and switches one of them, by index,
 * between an animated and a default state. Enable and Disable index the list built in
 * OnInitializeAsync, so both need initialization to have run and an id inside that list's range.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot310.Map.HighLight
{
    public class Slot310IconHighlightController : ControllerBase
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private IList<ControlNode> _items = new List<ControlNode>();

        public Slot310IconHighlightController(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
        }
        
        protected override Task OnInitializeAsync()
        {
            // The list order decides which node each id reaches.
            _items = _sceneProvider.SlotScene.FindAllByPattern("icon_fx_{0}", 0).Cast<ControlNode>().ToList();
            return Task.CompletedTask;
        }
        
        public void Enable(int id, CancellationToken token)
        {
            // The token is not used; the event is posted and the method returns at once without
            // waiting for the animation.
            _items[id].PostStateMachineEvent("anim");
        }

        public void Disable(int id)
        {
            _items[id].PostStateMachineEvent("default");
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
