/*
 * Plays the red good-fortune animation by posting one of three state-machine events to a scene
 * node. The event depends on where the upgraded scatters are: only on the right grid, only off it,
 * or both. The node is looked up by its fixed id on the first call, not in the constructor.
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
    public class Slot336GoodFortuneRedController : ISlot336GoodFortuneController
    {
        private readonly Lazy<ControlNode> _goodFortuneNode;
        private const string GoodFortuneAnimation = "good_fortune_animation_red";
        
        public Slot336GoodFortuneRedController(ISlotSceneProvider sceneProvider)
        {
            // Lazy defers the FindById lookup until the first PlayGoodFortuneAnimationAsync, and
            // the result is reused for later calls.
            _goodFortuneNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene
                .FindById<ControlNode>(GoodFortuneAnimation));
        }

        public Task PlayGoodFortuneAnimationAsync(IList<Slot336ReSpinScatterUpdateModel> scatModel,
            CancellationToken token)
        {
            var goodFortuneState = GetGoodFortuneState(scatModel);

            // The same token goes to the event post and to the WithCancellation wrapper around the
            // returned task.
            return _goodFortuneNode.Value.PostStateMachineEventAsync(goodFortuneState, token)
                .WithCancellation(token);
        }

        private string GetGoodFortuneState(IList<Slot336ReSpinScatterUpdateModel> scatModel)
        {
            // A scatter counts as upgraded when its CurrentUpgradeValue is non-zero, so negative
            // values count too.
            var totalUpgraded = scatModel.Count(x => x.CurrentUpgradeValue != 0);
            // All upgraded scatters are on the right grid, e.g. 2 upgraded and both right gives 2
            // == 2. With no upgraded scatters this is 0 == 0, so an empty or unupgraded list also
            // returns "right".
            if (scatModel.Count(x => x.IsOnRightGrid && x.CurrentUpgradeValue != 0) == totalUpgraded)
            {
                return "right";
            }

            if (!scatModel.Any(x => x.IsOnRightGrid && x.CurrentUpgradeValue != 0))
            {
                return "left";
            }

            // Reached only when upgraded scatters are split between the grids, e.g. 3 upgraded
            // with 1 on the right.
            return "left_right";
        }
    }
}
