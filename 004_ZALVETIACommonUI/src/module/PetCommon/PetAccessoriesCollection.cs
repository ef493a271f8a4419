/*
 * Groups accessory nodes by integer id, so that all nodes of one accessory are shown, hidden or
 * checked together.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon
{
    public class PetAccessoriesCollection
    {
        private readonly IReadOnlyDictionary<int, IEnumerable<PetAccessoryNode>> _accessories;
        
        public PetAccessoriesCollection(IReadOnlyDictionary<int, IEnumerable<PetAccessoryNode>> accessories)
        {
            _accessories = accessories;
        }
        public void ShowAccessory(int accessoryId)
        {
            GetNodesById(accessoryId).ForEach(x => x.Show());
        }

        public void HideAccessory(int accessoryId)
        {
            GetNodesById(accessoryId).ForEach(x => x.Hide());
        }

        /// <summary>
        /// All over an empty sequence returns true, so an id with no entry reports as visible.
        /// </summary>
        public bool IsAccessoryVisible(int accessoryId)
        {
            return GetNodesById(accessoryId).All(p => p.IsVisible());
        }

        /// <summary>
        /// An unknown id yields an empty sequence, so showing or hiding it does nothing instead of
        /// throwing.
        /// </summary>
        private IEnumerable<PetAccessoryNode> GetNodesById(int accessoryId)
        {
            return _accessories.ContainsKey(accessoryId) ? _accessories[accessoryId] : Enumerable.Empty<PetAccessoryNode>();
        }
    }
}
