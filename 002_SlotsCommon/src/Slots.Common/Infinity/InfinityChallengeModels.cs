/*
 * Client-side models for the infinity challenge, built from API response DTOs: a game holds
 * locations, a location holds boards, and a board holds spots plus progress and reward.
 * Constructors copy static layout data and convert raw ids and type codes to enums;
 * UpdateProgressInfo and UpdateProgress later overwrite the progress parts from progress
 * responses, so those fields stay unset until the first update. Rewards share one hierarchy:
 * InfinityReward holds SKU rewards and accumulated coins, BoardReward adds badge and skip-card
 * count, and each concrete reward picks its own badge size.
 */
namespace Slots.Common.Infinity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using API.Model;
    using API.Model.InfinityChallenge;
    using RewardsCommon.SkuModel;
    using Monosyne.Ext;

    public class InfinityChallengeGame
    {
        public int Id { get; }

        public InfinityChallengeGameType Type { get; }

        /// <summary>
        /// Starts empty and the constructor adds nothing; locations are appended through the list
        /// itself.
        /// </summary>
        public IList<InfinityChallengeLocation> Locations { get; } = new List<InfinityChallengeLocation>();

        public StepNotificationMessage Notification { get; private set; }

        public InfinityReward TotalRewardModel { get; private set; }

        public DateTime? RemainingTime { get; }

        public int AssetsId { get; }

        /// <summary>
        /// Settable from outside and overwritten by UpdateProgressInfo.
        /// </summary>
        public int Round { get; set; }

        public InfinityChallengeGame(InfinityChallengeGames gameInfo)
        {
            Id = gameInfo.Id;
            Type = gameInfo.Type.ParseValuedEnum<InfinityChallengeGameType>();

            // Turns the server's remaining seconds into an absolute UTC moment: 90 seconds becomes
            // now plus 90 s, while zero or negative gives null.
            var remainingTimeSpan = TimeSpan.FromSeconds(gameInfo.RemainingTime);
            RemainingTime = remainingTimeSpan.Ticks <= 0 ? null : (DateTime?)(DateTime.UtcNow + remainingTimeSpan);
            AssetsId = gameInfo.AssetsId;
        }

        public void UpdateProgressInfo(InfinityChallengeGamesProgressResponse gameProgressInfo, SkuRewards totalReward)
        {
            // Replaced on every update; a response without a step notification clears any earlier
            // one.
            Notification = gameProgressInfo.StepNotification != null ? 
                new StepNotificationMessage(gameProgressInfo.StepNotification) : 
                null;

            // Always rebuilt, even when TotalRewardInfo is null, in which case the accumulated
            // coins come out as zero.
            TotalRewardModel = new InfinityRewardInfo(
                gameProgressInfo.TotalRewardInfo, 
                totalReward);

            Round = gameProgressInfo.Round;
        }
    }

    public class InfinityChallengeLocation
    {
        public int Id { get; }

        public InfinityChallengeLocationType LocationType { get; }

        public string Name { get; }

        public InfinityChallengeStatus? Status { get; private set; }

        public int SkipCardsCount { get; private set; }

        /// <summary>
        /// Starts empty; the constructor does not create any boards.
        /// </summary>
        public IList<Board> Boards { get; } = new List<Board>();

        public InfinityChallengeLocation(LocationInfo locationInfo)
        {
            Id = locationInfo.Id;
            // Location ids double as enum values; an id the enum does not define maps to None.
            LocationType = Enum.IsDefined(typeof(InfinityChallengeLocationType), locationInfo.Id) ? 
                (InfinityChallengeLocationType)locationInfo.Id : 
                InfinityChallengeLocationType.None;
            Name = locationInfo.Name;
            // Null until UpdateProgressInfo runs.
            Status = null;
        }

        public void UpdateProgressInfo(LocationProgressInfoResponse locationProgressInfo)
        {
            // Parses the status with Completed passed as the default argument.
            Status = locationProgressInfo.Status.ParseValuedEnum(InfinityChallengeStatus.Completed);
        }
    }

    public class StepNotificationMessage
    {
        public int StepNumber { get; }

        public int PlayersPercentage { get; }

        public InfinityChallengeSpinOption NotificationType { get; }

        public StepNotificationMessage(NotificationMessage message)
        {
            StepNumber = message.StepCount;
            PlayersPercentage = message.Probability;
            NotificationType = message.Type.ParseValuedEnum(InfinityChallengeSpinOption.Unknown);
        }
    }

    public class Board
    {
        public int Id { get; }

        public InfinityChallengeBoardType BoardType { get; }

        public int SegmentCount { get; }

        public List<SpotInfoModel> Spots { get; }

        public BoardProgress Progress { get; private set; }

        public BoardReward Reward { get; private set; }

        public Board(BoardInfo boardInfo, SkuRewards boardRewards)
        {
            Id = boardInfo.Id;
            SegmentCount = boardInfo.SegmentCount;
            // Spots are projected once at construction, so boardInfo.Spots must be non-null.
            Spots = boardInfo.Spots.Select(s => new SpotInfoModel(s)).ToList();

            // Same id-to-enum mapping as for locations: undefined ids give None.
            BoardType = Enum.IsDefined(typeof(InfinityChallengeBoardType), boardInfo.Id) ? (InfinityChallengeBoardType)boardInfo.Id 
                                                                                       : InfinityChallengeBoardType.None;

            // Without reward info in the layout, Reward stays null until a progress update
            // supplies one.
            if (boardInfo.RewardInfo != null)
            {
                Reward = new BoardRewardInfo(boardInfo.RewardInfo, boardRewards);
            }

            Progress = null;
        }
        
        /// <summary>
        /// Progress is replaced on every call, but Reward only when this response has reward info;
        /// otherwise the earlier reward is kept.
        /// </summary>
        public void UpdateProgress(BoardProgressInfoResponse progressInfo, SkuRewards boardRewards)
        {
            Progress = new BoardProgress(progressInfo);
            if (progressInfo.RewardInfo != null)
            {
                Reward = new BoardRewardInfo(progressInfo.RewardInfo, boardRewards);
            }
        }
    }

    /// <summary>
    /// Snapshot of one board's progress built from a single response; every value is fixed at
    /// construction, and Info can be reset only inside this class.
    /// </summary>
    public class BoardProgress
    {
        public int SpotId { get; }

        public InfinityChallengeSpinOption Option { get; }

        public object Info { get; private set; }

        public InfinityChallengeStatus Status { get; }

        public bool ProgressExists { get; }

        /// <summary>
        /// Typed view of Info that is null whenever Info holds anything other than a MissionInfo.
        /// </summary>
        public MissionInfo MissionInfo => Info as MissionInfo;

        public BoardProgress(BoardProgressInfoResponse progressInfo)
        {
            SpotId = progressInfo.SpotId;
            Option = progressInfo.Option.ParseValuedEnum(InfinityChallengeSpinOption.Unknown);
            Info = progressInfo.Info;
            Status = progressInfo.Status.ParseValuedEnum(InfinityChallengeStatus.Completed);
            ProgressExists = progressInfo.NotFirstRoll;
        }
    }

    public class FinishBoardReward : BoardReward
    {
        public FinishBoardReward(FinishInfo rewardInfo, SkuRewards rewards)
        {
            // Finish rewards use the large badge; BadgeUrl is null when the response has no Urls.
            BadgeUrl = rewardInfo.Urls?.BadgeUrlLarge;
            SkipCardsCount = rewardInfo.SkipCardCount;
            Rewards = rewards;
        }
    }

    public class BoardRewardInfo : BoardReward
    {
        public BoardRewardInfo(BoardRewardInfoResponse rewardInfo, SkuRewards boardRewards)
        {
            // Board rewards use the medium badge; missing Urls leave BadgeUrl null.
            BadgeUrl = rewardInfo.Urls?.BadgeUrlMedium;
            SkipCardsCount = rewardInfo.SkipCardsCount;
            Rewards = boardRewards;
        }
    }

    public class InfinityRewardInfo : InfinityReward
    {
        public InfinityRewardInfo(RewardInfoResponse rewardInfo, SkuRewards rewards)
        {
            Rewards = rewards;
            // A null rewardInfo gives zero accumulated coins instead of throwing.
            AccumulatedCoinReward = rewardInfo?.AccumulatedCoinReward ?? 0;
        }
    }

    public class SpotInfoModel
    {
        public InfinityChallengeSpinOption OptionType { get; set; }

        public int Position { get; set; }

        public long BundleId { get; set; }

        /// <summary>
        /// Not filled by the constructor; stays null until assigned.
        /// </summary>
        public SkuRewards Rewards { get; set; }

        public SpotInfoModel(SpotInfo spotDto)
        {
            Position = spotDto.Position;
            BundleId = spotDto.BundleId;
            OptionType = spotDto.OptionType.ParseValuedEnum(InfinityChallengeSpinOption.Unknown);
        }
    }

    /// <summary>
    /// Result of one spin, parsed the same way as progress: the option becomes an enum with Unknown
    /// as the default argument, and a notification is built only when present.
    /// </summary>
    public class SpinResult
    {
        public int SpotId { get; }

        public int SegmentId { get; }

        public InfinityChallengeSpinOption Option { get; }

        public object Info { get; }

        public StepNotificationMessage Notification { get; }

        public int[] Dices { get; }

        public SpinResult(InfinityChallengeSpinResponse response)
        {
            SpotId = response.SpotId;
            SegmentId = response.SegmentId;
            Option = response.Option.ParseValuedEnum(InfinityChallengeSpinOption.Unknown);
            Info = response.Info;
            Notification = response.StepNotification != null ?
                new StepNotificationMessage(response.StepNotification) :
                null;
            // Keeps the response's own array, so changes through either reference show in both.
            Dices = response.Dices;
        }
    }

    public class SpinBoardInfo
    {
        public int LocationId { get; set; }

        public int BoardId { get; set; }

        public SpinBoardInfo(int locationId, int boardId)
        {
            LocationId = locationId;
            BoardId = boardId;
        }
    }

    public class SummaryInfo
    {
        public InfinityChallengeGameType GameType { get; }

        public int CompletedMissions { get; }

        public int RewardsCount { get; }

        public double TotalCoinsWon { get; }

        public IList<BoardSummaryInfo> BoardsCompleted { get; } = new List<BoardSummaryInfo>();

        public SummaryInfo(InfinityChallengeSummaryResponse summaryInfo)
        {
            GameType = summaryInfo.GameType.ParseValuedEnum<InfinityChallengeGameType>();
            CompletedMissions = summaryInfo.CompletedMissions;
            RewardsCount = summaryInfo.RewardsCount;
            TotalCoinsWon = summaryInfo.TotalCoinsWon;

            // One BoardSummaryInfo per completed-board entry, in response order; BoardsCompleted
            // must be non-null.
            foreach (var b in summaryInfo.BoardsCompleted)
            {
                BoardsCompleted.Add(new BoardSummaryInfo(b));
            }
        }
    }

    public class BoardSummaryInfo
    {
        public int Id { get; }

        public int Count { get; }

        /// <summary>
        /// Not set by the constructor and stays zero until assigned.
        /// </summary>
        public int ChestType { get; set; }

        public long BundleId { get; set; }

        public BoardSummaryInfo(BoardCompletedInfo boardCompletedInfo)
        {
            Id = boardCompletedInfo.Id;
            Count = boardCompletedInfo.Count;
            BundleId = boardCompletedInfo.BundleId;
        }
    }

    public class BoardReward : InfinityReward
    {
        /// <summary>
        /// Badge URL and skip-card count have protected setters, so only the reward subclasses
        /// assign them.
        /// </summary>
        public string BadgeUrl { get; protected set; }

        public int SkipCardsCount { get; protected set; }

        public long BundleId { get; set; }
    }

    /// <summary>
    /// Base for every reward model here: SKU rewards plus an accumulated coin amount, both publicly
    /// settable.
    /// </summary>
    public class InfinityReward
    {
        public SkuRewards Rewards { get; set; }

        public double AccumulatedCoinReward { get; set; }
    }
}
