using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.LootLift.Models
{
    /// <summary>A reward element of the loot bank kept for its sku, so that it is not made again; disposing the
    /// entry disposes the element.</summary>
    public class LootBankCachedElement : IDisposable
    {
        private readonly AbstractNode _element;

        public LootBankCachedElement(AbstractNode element)
        {
            _element = element;
        }

        public void Dispose() => _element?.Dispose();
    }
}
