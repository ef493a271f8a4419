/*
 * The request names master packages in one string of ids; the response holds a list of BoxInfo.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Crafting
{
    public class MasterPackageInfoRequest
    {
        public string masterPackageIds;
    }

    public class MasterPackageInfoResponse
    {
        public List<BoxInfo> MasterPackageInfo { get; set; }
    }
}
