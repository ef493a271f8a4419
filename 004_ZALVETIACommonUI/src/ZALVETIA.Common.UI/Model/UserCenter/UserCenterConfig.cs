/*
 * Holds, per user center tab type, a position and a priority number.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.Model.UserCenter
{
    public class UserCenterConfig
    {
        public IReadOnlyDictionary<UserCenterTabButtonType, int> Positions { get; }

        public IReadOnlyDictionary<UserCenterTabButtonType, int> Priority { get; }

        public UserCenterConfig(
            IReadOnlyDictionary<UserCenterTabButtonType, int> positions,
            IReadOnlyDictionary<UserCenterTabButtonType, int> priority)
        {
            // Both dictionaries are stored as the references passed in.
            Positions = positions;
            Priority = priority;
        }
    }
}
