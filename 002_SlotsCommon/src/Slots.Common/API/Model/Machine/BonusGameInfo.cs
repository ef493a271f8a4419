/*
 * One game entry in the bonus lobby list. The star and progress counts are separate ints, and
 * nothing here checks userStars against starsToOpen or computes whether a game is open.
 */
namespace Slots.Common.API.Model.Machine
{
	public class BonusGameInfo
	{
		public int id {
			get;
			set;
		}

		public int userProgress {
			get;
			set;
		}

		public int starsToOpen {
			get;
			set;
		}

		public bool upcomming {
			get;
			set;
		}

		public int subBonusGameId {
			get;
			set;
		}

		public int availableFromlevel {
			get;
			set;
		}

		public int userStars {
			get;
			set;
		}

		public int termToOpen {
			get;
			set;
		}
	}
}
