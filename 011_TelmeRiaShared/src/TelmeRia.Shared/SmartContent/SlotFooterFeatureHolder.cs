/*
 * Smart-content holder with id "SlotFooterFeature" that places content into one footer container
 * node. Inserting ignores the index and replaces whatever the container holds; removal detaches
 * the given node. Both finish synchronously, returning completed tasks without checking the token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SmartContent.Common.Holders;

namespace TelmeRia.Shared.SmartContent
{
    public class SlotFooterFeatureHolder : SmartContentHolderBase
    {
        private readonly ContainerNode _holder;

        public override string Id => "SlotFooterFeature";

        public SlotFooterFeatureHolder(ContainerNode holder)
        {
            _holder = holder;
        }

        protected override Task InsertContentInternalAsync(int index, AbstractNode node, CancellationToken token)
        {
            _holder.SetSingleChild(node);
            return Task.CompletedTask;
        }

        protected override Task RemoveContentInternalAsync(AbstractNode node, CancellationToken token)
        {
            _holder.RemoveChild(node);
            return Task.CompletedTask;
        }
    }
}
