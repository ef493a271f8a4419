/*
 * Immutable progress record for one trail game, with a shared Empty sentinel for when no progress
 * is known. All fields are readonly and set once in the constructor.
 */
using System;

namespace Slots.Common.API.Model.Trail.ServiceDto
{
    public class TrailGameProgressInfoModel
    {
        /// <summary>
        /// DateTime.Now is read once, when the type is initialized, so Empty.FinishTime stays at
        /// that moment. Its ids and values are -1, and its status is Unknown.
        /// </summary>
        public static readonly TrailGameProgressInfoModel Empty =
            new TrailGameProgressInfoModel(-1, -1, DateTime.Now, string.Empty,
                TrailGameProgressStatus.Unknown, -1, -1);

        public readonly long TrailGameId;
        public readonly int AchievementId;
        public readonly float CurrentProgress;
        public readonly double TotalValue;
        public readonly DateTime FinishTime;
        public readonly string Guid;
        public readonly TrailGameProgressStatus Status;
        
        /// <summary>
        /// totalValue comes before currentProgress here, which is not the field order, so
        /// positional arguments must follow this order.
        /// </summary>
        public TrailGameProgressInfoModel(long trailGameId, int achievementId, DateTime finishTime, string guid, 
            TrailGameProgressStatus status, double totalValue, float currentProgress)
        {
            TrailGameId = trailGameId;
            AchievementId = achievementId;
            FinishTime = finishTime;
            Guid = guid;
            Status = status;
            TotalValue = totalValue;
            CurrentProgress = currentProgress;
        }
    }
}
