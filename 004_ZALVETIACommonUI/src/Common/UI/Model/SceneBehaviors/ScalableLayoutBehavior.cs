/*
 * For every bounds layout element in the node whose name equals Constants.ScalableLayout, creates
 * an initialized ScalableLayoutNode around it. Each new node is added as a child of the attached
 * node itself, not of the matched element's parent. Nothing is added when no element matches, and
 * Dispose does nothing.
 */
using ZALVETIA.Common.UI.UserInterface;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System.Linq;

namespace ZALVETIA.Common.UI.Model.SceneBehaviors
{
    public class ScalableLayoutBehavior : ISceneBehavior
    {
        public void AttachTo(ContainerNode node)
        {
            node.FindByType<BoundsLayoutElementNode>().Where(x => x.GetName() == Constants.ScalableLayout)
                .ForEach(
                    x =>
                    {
                        var scalableLayout = new ScalableLayoutNode(x);
                        scalableLayout.Initialize();
                        node.AddChild(scalableLayout);
                    });
        }

        public void Dispose()
        {
        }
    }
}
