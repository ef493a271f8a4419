/*
 * Keeps two snapshots of quest state, the current one parsed from the latest spin response and a
 * previous one, and drives a QuestView with them. The IsNew…, progress and completion checks
 * compare the two snapshots, so they only measure change when BackupQuestInfo has copied current
 * into previous before ParseProgressiveStates refills current. The async activation methods choose
 * which view animation to play from those comparisons. They also pass UpdateProgress and
 * UpdateReels to the view as callbacks so it can refresh during the animation. Quest changes the
 * view reports are raised again with the current quest index.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.SlotCommon.Slot223;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot223.Progressive.Quest
{
    internal class GameQuest
    {
        /// <summary>
        /// Raised from OnQuestChanged with the current snapshot's quest index.
        /// </summary>
        public event Action<int> QuestChanged;
        public int Index => QuestInfo.Index;
        public bool IsNewQuest => PrevQuestInfo.Index != QuestInfo.Index;
        public bool IsNewTier => PrevQuestInfo.TierIndex != QuestInfo.TierIndex;
        public bool IsQuestHasProgress => QuestInfo.Progress > PrevQuestInfo.Progress;
        public double WinAmount => QuestInfo.WinAmount;
        /// <summary>
        /// A changed lamp index counts as a completed quest; ActivateLampAsync plays the animated
        /// lamp path only in that case.
        /// </summary>
        private bool IsQuestCompleted => PrevQuestInfo.LampIndex != QuestInfo.LampIndex;
        /// <summary>
        /// Both snapshots are readonly instances that are changed in place, and CopyTo fills
        /// PrevQuestInfo rather than replacing it.
        /// </summary>
        private readonly QuestInfo QuestInfo = new QuestInfo();
        private readonly QuestInfo PrevQuestInfo = new QuestInfo();
        private readonly QuestView QuestView;
        private readonly ISlot223QuestConfig _questConfig;

        public GameQuest(AbstractNode questScene, ISlot223QuestConfig questConfig, IFramePulse framePulse)
        {
            QuestView = new QuestView(questScene, framePulse);
            QuestView.QuestChanged += OnQuestChanged; 
            _questConfig = questConfig;
        }

        public void ParseProgressiveStates(SpinResponse response)
        {
            // The quest and tier ids from config yield positions, and those values index the
            // config arrays below, so a position outside an array's bounds throws.
            int questProgress = GetProgress(response, _questConfig.QuestProgressId);
            int questTierProgress = GetProgress(response, _questConfig.TierProgressId);
            // For example, a quest position of 2 reads the quest's own progressive through
            // QuestsProgressIds[2] and takes its type and reels from index 2 of their arrays.
            int questProgressId = _questConfig.QuestsProgressIds[questProgress]; 
            int questLampProgressId = _questConfig.LampProgressIds[questTierProgress];

            QuestInfo.Index = questProgress;
            QuestInfo.TierIndex = questTierProgress;
            QuestInfo.Type = _questConfig.QuestsTypes[questProgress];
            QuestInfo.Progress = GetProgress(response, questProgressId);
            QuestInfo.Size = GetSize(response, questProgressId);
            QuestInfo.Reels = _questConfig.QuestsReels[questProgress];
            QuestInfo.LampIndex = GetProgress(response, questLampProgressId);
            QuestInfo.LampCount = GetSize(response, questLampProgressId);
            QuestInfo.WinAmount = GetWinAmount(response, questLampProgressId);

            // When the quest has moved on, the previous quest's progress is read again from this
            // response under its own id. The earlier value is saved in OldProgress, so
            // SetMaxProgress can show the finished quest's final state.
            if (IsNewQuest)
            {
                // Indexed by the previous snapshot, so PrevQuestInfo must already hold a valid
                // quest index.
                int prevQuestProgressId = _questConfig.QuestsProgressIds[PrevQuestInfo.Index];
                PrevQuestInfo.OldProgress = PrevQuestInfo.Progress;
                PrevQuestInfo.Progress = GetProgress(response, prevQuestProgressId);
            }
        }

        /// <summary>
        /// The IsNew… and progress checks measure change since the last call to this method.
        /// </summary>
        public void BackupQuestInfo()
        {
            QuestInfo.CopyTo(PrevQuestInfo);
        }

        private int GetProgress(SpinResponse response, int id)
        {
            return response.GetProgressiveState(id).currentProgress;
        }

        private double GetWinAmount(SpinResponse response, int id)
        {
            ProgressiveState progressiveState = response.GetProgressiveState(id);
            const string progressiveFsAveragePrize = "COLLECT_AVERAGE_WITH_CURRENT_BET_MULTIPLIER_PRIZE";
            // With no checkpoint under this key, the win amount is 0.
            if (!progressiveState.TryGetCheckpoint(progressiveFsAveragePrize, out ProgressiveCheckpoint progressiveCheckpoint))
                return 0;
            // Checkpoint value times its average bet; a value of 5 with averageBet 2.0 gives 10.
            return progressiveCheckpoint.ValueAsDouble() * progressiveCheckpoint.averageBet;
        }

        private int GetSize(SpinResponse response, int id)
        {
            return response.GetProgressiveState(id).progressiveSize;
        }

        public void ActivateQuest(bool isDimmed)
        {
            QuestView.ActivateQuest(QuestInfo.Type, isDimmed);
        }

        public Task ActivateQuestAsync()
        {
            return QuestView.ActivateQuestAsync(QuestInfo.Type);
        }

        public void ActivateLamp()
        {
            QuestView.ActivateLamp(QuestInfo.LampIndex);
        }

        public Task ActivateLampAsync()
        {
            // With an unchanged lamp index the view's no-animation path is used; both paths
            // receive the same refresh callbacks.
            if (!IsQuestCompleted)
                return QuestView.ActivateLampWithoutAnimationAsync(QuestInfo.LampIndex, UpdateProgress, UpdateReels);
            return QuestView.ActivateLampAsync(QuestInfo.LampIndex, UpdateProgress, UpdateReels);
        }

        public Task EndTierAsync(TierWinType winType)
        {
            // Pairs the current lamp index with the previous snapshot's quest type.
            return QuestView.EndTierAsync(QuestInfo.LampIndex, PrevQuestInfo.Type, winType, UpdateProgress, UpdateReels);
        }

        public void ActivateTier(bool isDimmed)
        {
            QuestView.ActivateTier(QuestInfo.TierIndex, isDimmed);
        }

        public Task ActivateTierAsync()
        {
            // An unchanged tier index returns an already-completed task, so awaiting callers
            // continue at once.
            if (!IsNewTier)
                return Task.CompletedTask;
            return QuestView.ActivateTierAsync(QuestInfo.TierIndex);
        }

        public void UpdateProgress()
        {
            QuestView.SetProgress(QuestInfo.Progress, QuestInfo.Size);
            // The update effect plays only when progress rose above the previous snapshot; equal
            // or lower progress just sets the bar.
            if (QuestInfo.Progress > PrevQuestInfo.Progress)
            {
                QuestView.ShowProgressUpdate();
            }
        }
        
        public void SetMaxProgress()
        {
            // Shows the previous quest's progress, which ParseProgressiveStates read again when
            // the quest changed.
            QuestView.SetProgress(PrevQuestInfo.Progress, PrevQuestInfo.Size);

            // The effect plays only if that re-read progress exceeds the value saved in
            // OldProgress.
            if (PrevQuestInfo.Progress > PrevQuestInfo.OldProgress)
            {
                QuestView.ShowProgressUpdate();
            }
        }

        public void UpdateReels()
        {
            QuestView.SetReels(QuestInfo.Reels);
        }

        private void OnQuestChanged()
        {
            QuestChanged?.Invoke(QuestInfo.Index);
        }
    }
}
