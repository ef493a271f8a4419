/*
 * Progress snapshot of the monster mini-game: the active monster's health, the grand prizes with
 * their pool, the wheel segments, spin counts, rareness and a promotion multiplier.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.MonsterMiniGame
{
	public class MonsterMiniGameProgressResponse
	{
		public ActiveMonsterInfo Monster {
			get;
			set;
		}

		public IEnumerable<MonsterInfo> GrandPrizes {
			get;
			set;

		}

		public long GrandPrizesPool {
			get;
			set;
		}

		public IEnumerable<MonsterSegmentInfo> Wheel {
			get;
			set;
		}

		public int Spins {
			get;
			set;
		}

		public int ObtainedSpins {
			get;
			set;
		}

		public int Rareness {
			get;
			set;
		}

		public int PromotionMultiplier {
			get;
			set;
		}
	}

	/// <summary>
	/// Health and TotalHealth are both sent as received; the code does not limit Health to
	/// TotalHealth.
	/// </summary>
	public class ActiveMonsterInfo
	{
		public int Id {
			get;
			set;
		}

		public int Health {
			get;
			set;
		}

		public int TotalHealth {
			get;
			set;
		}
	}

	/// <summary>
	/// Each grand prize keeps InitialAmount and Amount as separate values, together with a Killed
	/// flag.
	/// </summary>
	public class MonsterInfo
	{
		public int MonsterId {
			get;
			set;
		}

		public double InitialAmount {
			get;
			set;
		}

		public double Amount {
			get;
			set;
		}

		public bool Killed {
			get;
			set;
		}
	}

	public class MonsterSegmentInfo
	{
		public int ShotNumber {
			get;
			set;
		}

		public bool Prize {
			get;
			set;
		}
	}
}
