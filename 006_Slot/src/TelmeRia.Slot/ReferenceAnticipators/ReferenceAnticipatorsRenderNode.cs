/*
 * A scene node that draws every entry of Anticipators on each draw, reusing each entry's
 * anticipator node at that entry's position.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Graphics;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.ReferenceAnticipators
{
    /// <summary>
    /// Draws the anticipators that run now, each at its reel's position (one anticipator node serves all the reels).
    /// </summary>
    public class ReferenceAnticipatorsRenderNode : AbstractNode, IReferenceAnticipatorsRender
    {
        public List<ReferenceAnticipator> Anticipators { get; } = new List<ReferenceAnticipator>();

        public AbstractNode Node => this;

        public ReferenceAnticipatorsRenderNode(Game game) : base(game)
        {
        }

        public override void Draw(RenderContext renderContext)
        {
            foreach (var anticipator in Anticipators)
            {
                var node = anticipator.Anticipator as AbstractNode;
                if (node == null) continue;

                // One node may back several entries, so its position is set and it is updated
                // against this node's transform right before each draw; entries whose anticipator
                // is not an AbstractNode are skipped.
                node.TransformModel.Position = anticipator.Position;
                node.Update(Game.GameTime, TransformModel, EmptyModelCollection);
                node.Draw(renderContext);
            }
        }
    }
}
