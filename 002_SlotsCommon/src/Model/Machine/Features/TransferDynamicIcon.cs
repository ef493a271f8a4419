/*
 * Joins one DynamicIcon with the list of combined icon ids.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class TransferDynamicIcon
    {
        public DynamicIcon DynamicIcon { get; set; }
        public IList<int> CombinedIconsIds { get; set; }
    }
}
