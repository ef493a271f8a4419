/*
 * Plays a good-fortune animation on a scene node whose id the caller supplies. It always posts the
 * "show" event, so, unlike the red variant, the result never depends on the scatter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using Monosyne;
using Monosyne.Common;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Timing;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade
{
    public class Slot336GoodFortuneRegularController : ISlot336GoodFortuneController
    {
        private readonly Lazy<ControlNode> _goodFortuneNode;

        public Slot336GoodFortuneRegularController(ISlotSceneProvider sceneProvider, string nodeName)
        {
            // The lookup by nodeName runs on the first animation call and is cached after that; a
            // bad name only shows up at that point.
            _goodFortuneNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene
                .FindById<ControlNode>(nodeName));
        }

        public Task PlayGoodFortuneAnimationAsync(IList<Slot336ReSpinScatterUpdateModel> scatModel,
            CancellationToken token)
        {
            // scatModel is not read; the token goes both to the post and to the WithCancellation
            // wrapper.
            return _goodFortuneNode.Value.PostStateMachineEventAsync("show", token)
                .WithCancellation(token);
        }
    }
}
