/*
 * Settings listing supported machine ids and eligible groups, each group defined by an id and a
 * numeric from/to range.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SuperWin.DTO
{
    public class SuperWinEligibilitySettingsDto
    {
        public List<int> supportedMachineIds;
        public List<SuperWinEligibleGroup> eligibleGroups;
    }

    public class SuperWinEligibleGroup
    {
        public int groupId;
        public double rangeFrom;
        public double rangeTo;
    }
}
