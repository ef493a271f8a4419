/*
 * Exposes badge groups as a read-only collection.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.Model.UserCenter.BadgesAndMedals
{
    public interface IBadgesInfo
    {
        IReadOnlyCollection<BadgesGroupInfo> BadgesGroups { get; }
    }
}
