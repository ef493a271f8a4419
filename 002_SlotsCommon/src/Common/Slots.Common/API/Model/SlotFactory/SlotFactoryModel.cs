/*
 * Immutable shapes for the slot factory board, filled through their constructors. A merge request
 * names two board positions. A merge step records that request, the resulting item and the
 * iterations it set off, and a merge-all result keeps those steps in order. Each iteration can
 * carry a new item, an updated crate balance, mission progress, a mission reward with a jackpot,
 * and a newly generated mission. The user state gathers crates, the current mission, jackpots with
 * their stamps and the board, and turns the remaining time into an absolute UTC end time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.API.Model.SlotFactory
{
	/// <summary>
	/// Identifies an item by family, evolution and asset id; unlike the other types in this file,
	/// its properties can still be set after construction.
	/// </summary>
	public class SlotFactoryItemDto
	{
            public string Family { get; set; }
            public int Evolution { get; set; }
            public string AssetId { get; set; }

            public SlotFactoryItemDto(string family, int evolution, string assetId)
            {
                  Family = family;
                  Evolution = evolution;
                  AssetId = assetId;
            }
	}

	/// <summary>
	/// One outcome of a board action. Apart from the crate balance, every part is stored exactly as
	/// passed, including null.
	/// </summary>
	public class SlotFactoryIterationDto
	{
		public int Priority { get; }
		public SlotFactoryBoardItemDto NewItem { get; }
		public int UpdatedCratesBalance { get; }
            public SlotFactoryMissionProgressDto MissionProgress { get; }
            public SlotFactoryMissionRewardDto MissionReward { get; }
		public SlotFactoryMissionDto GeneratedMission { get; }
		
		public SlotFactoryIterationDto(int priority, SlotFactoryBoardItemDto newItem, int? updatedCratesBalance, SlotFactoryMissionProgressDto missionProgress, SlotFactoryMissionRewardDto reward, SlotFactoryMissionDto generatedMission)
		{
			Priority =priority;
			NewItem =newItem;
			// A null crate balance is stored as -1, so once stored, a missing balance can no
			// longer be told apart from a -1 that was passed in.
			UpdatedCratesBalance =updatedCratesBalance ?? -1;
                  MissionProgress = missionProgress;
                  MissionReward = reward;
                  GeneratedMission =generatedMission;
		}
	}

      /// <summary>
      /// Mission reward made of a rewarded bundle id and a jackpot reward, which is stored as
      /// passed.
      /// </summary>
      public class SlotFactoryMissionRewardDto
      {
            public long RewardedBundle {get;}
            public SlotFactoryJackpotRewardDto Jackpot {get;}

            public SlotFactoryMissionRewardDto(long rewardedBundle, SlotFactoryJackpotRewardDto jackpot)
            {
                  RewardedBundle =rewardedBundle;
                  Jackpot =jackpot;
            }
      }

      /// <summary>
      /// Jackpot reward that identifies the jackpot, a stamp position, and separate bundle ids for
      /// the stamp and for the coins.
      /// </summary>
      public class SlotFactoryJackpotRewardDto
      {
            public int JackpotId {get;}
            public int StampPosition {get;}
            public long StampBundleId {get;}
            public long CoinsBundleId {get;}

            public SlotFactoryJackpotRewardDto(int jackpotId, int stampPosition, long stampBundleId, long coinsBundleId)
            {
                  JackpotId =jackpotId;
                  StampPosition =stampPosition;
                  StampBundleId =stampBundleId;
                  CoinsBundleId =coinsBundleId;
            }
      }

      /// <summary>
      /// Mission progress with a target and the current progress, plus the board positions of the
      /// collected items; the array is stored by reference, so later writes to it show through.
      /// </summary>
      public class SlotFactoryMissionProgressDto
      {
			public int Target {get;}
			public int Progress {get;}
			public int[] CollectedItemsPositions {get;}

			public SlotFactoryMissionProgressDto(int target, int progress, int[] collectedItemsPositions)
			{
				Target =target;
				Progress =progress;
				CollectedItemsPositions =collectedItemsPositions;
			}
      }

      /// <summary>
      /// Jackpot with its bundle id and stamps. The passed array is exposed as IReadOnlyList
      /// without being copied, so later writes to that array show through, and a null array stays
      /// null.
      /// </summary>
      public class SlotFactoryJackpotDto
      {
            public long Id {get;}
            public long BundleId {get;}
      	public IReadOnlyList<SlotFactoryJackpotStampDto> Stamps {get;}

            public SlotFactoryJackpotDto(long id, long bundleId, SlotFactoryJackpotStampDto[] stamps)
      	{
      		Id =id;
                  BundleId =bundleId;
			Stamps =stamps;
      	}
      }

      /// <summary>
      /// One stamp of a jackpot, with its completion flag and bundle id.
      /// </summary>
      public class SlotFactoryJackpotStampDto
      {
      	public long Id {get;}
      	public bool Completed {get;}
            public long BundleId {get;}

      	public SlotFactoryJackpotStampDto(long id, bool completed, long bundleId)
      	{
      		Id =id;
      		Completed =completed;
                  BundleId =bundleId;
      	}
      }

	public class SlotFactoryMergeAllDto
	{
		public IReadOnlyList<SlotFactoryMergeStepDto> MergeAllSteps {get;}
		
		public SlotFactoryMergeAllDto(IEnumerable<SlotFactoryMergeStepDto> mergeAllSteps)
		{
			// A null sequence becomes an empty list, and the input is copied once, so later
			// changes to the source do not show through.
			MergeAllSteps =new List<SlotFactoryMergeStepDto>(mergeAllSteps ?? Enumerable.Empty<SlotFactoryMergeStepDto>());
		}
	}

	/// <summary>
	/// One merge within a merge-all run: its priority, the request, the item it produced and the
	/// iterations that followed.
	/// </summary>
	public class SlotFactoryMergeStepDto
            {
		public int Priority { get; }
		public SlotFactoryMergeRequestDto MergeRequest { get; }
		public SlotFactoryBoardItemDto ResultedItem { get; }
		public IReadOnlyList<SlotFactoryIterationDto> Iterations { get; }
		
		public SlotFactoryMergeStepDto(int priority, SlotFactoryMergeRequestDto mergeRequest, SlotFactoryBoardItemDto resultedItem, IReadOnlyList<SlotFactoryIterationDto> iterations)
		{
			Priority =priority;
			MergeRequest =mergeRequest;
			ResultedItem =resultedItem;
			Iterations =iterations;
		}
	}

	/// <summary>
	/// Result of a single merge: the produced item and its iterations, without the request or
	/// priority that a merge-all step carries.
	/// </summary>
	public class SlotFactoryMergeItemDto
	{
		public SlotFactoryBoardItemDto ResultedItem { get; }
		public IReadOnlyList<SlotFactoryIterationDto> Iterations { get; }
		
		public SlotFactoryMergeItemDto(SlotFactoryBoardItemDto resultedItem, IReadOnlyList<SlotFactoryIterationDto> iterations)
		{
			ResultedItem =resultedItem;
			Iterations =iterations;
		}
	}

	/// <summary>
	/// Mutable request shape with lowercase public fields for the two positions;
	/// SlotFactoryMergeRequestDto holds the same pair immutably.
	/// </summary>
	public class SlotFactoryMergeItemsRequest
	{
		public int firstPosition;
		public int secondPosition;
	}

	public class SlotFactoryMergeRequestDto
	{
		public int FirstPosition { get; }
		public int SecondPosition { get; }
		
		public SlotFactoryMergeRequestDto(int firstPosition, int secondPosition)
		{
			FirstPosition =firstPosition;
			SecondPosition =secondPosition;
		}
	}

	/// <summary>
	/// Mission definition with a target, the progress made, and the item family and evolution it
	/// refers to.
	/// </summary>
	public class SlotFactoryMissionDto
	{
		public int Target { get; }
		public int Progress { get; }
		public string Family { get; }
                  public int Evolution { get; }

		public SlotFactoryMissionDto(int target, int progress, string family, int evolution)
		{
			Target =target;
			Progress =progress;
			Family =family;
                  Evolution =evolution;
		}
	}

      /// <summary>
      /// Full user state for the feature. Jackpots become an empty array when null, while the
      /// mission and the board are stored as passed.
      /// </summary>
      public class SlotFactoryUserStateDto
      {
            public int CratesBalance { get; }
            public DateTime EndTime { get; }
            public SlotFactoryMissionDto Mission { get; }
            public int MissionsTarget { get; }
            public int MissionsProgress { get; }
            public int NumberOfBoards { get; }
            public IReadOnlyList<SlotFactoryJackpotDto> Jackpots { get; }
            public SlotFactoryBoardStateDto Board { get; }

            public SlotFactoryUserStateDto(int cratesBalance, SlotFactoryMissionDto mission, SlotFactoryJackpotDto[] jackpots, SlotFactoryBoardStateDto board, long remainingMillis, int missionsTarget, int missionsProgress, int numberOfBoards)
            {
                  CratesBalance = cratesBalance;
                  // The end time is fixed at construction: remainingMillis of 60000 read at
                  // 12:00:00 UTC gives 12:01:00. EndTime is therefore measured from the moment of
                  // construction, and a negative value gives a time in the past.
                  EndTime = DateTime.UtcNow.AddMilliseconds(remainingMillis);
                  Mission = mission;
                  Jackpots = jackpots ?? Array.Empty<SlotFactoryJackpotDto>();
                  Board = board;
                  MissionsTarget = missionsTarget;
                  MissionsProgress = missionsProgress;
                  NumberOfBoards = numberOfBoards;
		}
      }
}
