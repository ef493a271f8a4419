/*
 * Settable form of the user center config whose keys are strings rather than tab types.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.Model.UserCenter
{
	public class UserCenterConfigDto
	{
        public Dictionary<string, int> Positions { get; set; }

        public Dictionary<string, int> Priority { get; set; }
	}
}
