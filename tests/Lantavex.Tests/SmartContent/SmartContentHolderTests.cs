using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SmartContent.Common.Items;
using SmartContent.Common.Providers;
using TelmeRia.Shared.SmartContent;
using Xunit;

namespace Lantavex.Tests.SmartContent
{
    // The slot footer's smart content holder (SlotFooterFeatureHolder) is filled with what a provider gives:
    // the item's node goes into the footer's feature button holder, and leaves it when the item gives up its owner.
    // The sources hold no provider or item yet (the smart content system is not in them): these are the test's.
    public class SmartContentHolderTests
    {
        [Fact]
        public async Task HolderIsFilledByItsProvider()
        {
            var buttonHolder = new ContainerNode();
            var holder = new SlotFooterFeatureHolder(buttonHolder);
            var items = await new FeatureButtonProvider().GetContentAsync(new Dictionary<string, object>(), CancellationToken.None);

            await holder.InsertItemsAsync(items, CancellationToken.None);

            Assert.False(holder.IsEmpty);
            Assert.Same(items[0].Node, Assert.Single(buttonHolder.Children));
            await ((FeatureButton)items[0]).LeaveAsync();
            Assert.True(holder.IsEmpty);
            Assert.Empty(buttonHolder.Children);
        }

        private sealed class FeatureButtonProvider : ISmartContentProvider
        {
            public string Id => "FeatureButton";

            public Task<List<ISmartContentItem>> GetContentAsync(Dictionary<string, object> parameters, CancellationToken token)
                => Task.FromResult(new List<ISmartContentItem> { new FeatureButton() });
        }

        private sealed class FeatureButton : SmartContentItemBase
        {
            public FeatureButton()
            {
                Node = new ContainerNode();
            }

            public Task LeaveAsync() => RemoveOwnershipAsync();
        }
    }
}
