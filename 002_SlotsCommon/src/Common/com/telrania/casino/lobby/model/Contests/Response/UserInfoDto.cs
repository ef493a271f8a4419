/*
 * Holds one user's contest entry (name, ids, rank, level, score and level/XP deltas) and exposes
 * the stored score scaled down by a factor of 100 through a read-only property.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Contests.Response
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.UserInfoDto")]
	public class UserInfoDto
	{
		public string firstName { get; set; }

		public string userId { get; set; }

		public string userSnId { get; set; }

		public double value { get; set; }

		public int rank { get; set; }

		public int level { get; set; }

		public int saImageIndex { get; set; }

		public int deltaLevel { get; set; }

		public double deltaXp { get; set; }

		public string imageIdx { get; set; }

        //because we save it in cents and all UI deels with prize in normals
        public double NormalizedValue
        {
            get
            {
                // Computed on each read rather than stored, so it always follows value; for
                // example, 1250 gives 12.5.
                return value * 0.01;
            }
        }
	}
}
