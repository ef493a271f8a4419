/*
 * Coordinates exactly two quests, left and right, each built from its own config entry and scene.
 * Spin responses are parsed into both quests. Init applies the quest, lamp, tier, progress and
 * reel state at once without waiting. UpdateAsync runs the animated sequence that follows a spin.
 * Quest changes, whether raised by a quest or by the manager, are sent as
 * Slot223Events.QuestChanged messages through the event aggregator.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon.Slot223;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot223.Progressive.Quest
{
    internal class GameQuestManager
    {
        private readonly IReadOnlyList<GameQuest> Quests;
        private readonly IEventAggregator _eventAggregator;
        private readonly AbstractNode _questWinTooltipScene;

        /// <summary>
        /// Milliseconds to wait after progress is shown full and before the win tooltip or the tier
        /// and lamp transitions start.
        /// </summary>
        private const int DelayAfterMaxProgress = 700;

        /// <summary>
        /// Reads the index of the first list entry, which is the left quest.
        /// </summary>
        public int CurrentQuestIndex => Quests.First().Index;

        private bool IsNewQuest => Quests.Any(x => x.IsNewQuest);
        
        private bool IsNewTier => Quests.Any(x => x.IsNewTier);

        private bool IsQuestHasProgress => Quests.Any(x => x.IsQuestHasProgress);

        /// <summary>
        /// Adds up both quests' wins; for example, 100 and 250 give a tooltip of 350.
        /// </summary>
        private double WinAmount => Quests.Sum(x => x.WinAmount);

        public GameQuestManager(Slot223Config slotConfig, IEventAggregator eventAggregator, IFramePulse framePulse,
            ContainerNode slotScene, AbstractNode leftQuestScene, AbstractNode rightQuestScene)
        {
            var leftInfo = slotConfig.LeftQuest;
            var rightInfo = slotConfig.RightQuest;
            
            Quests = new List<GameQuest>
            {
                new GameQuest(leftQuestScene, leftInfo, framePulse),
                new GameQuest(rightQuestScene, rightInfo, framePulse)
            };
            
            // Each quest's QuestChanged is forwarded to the aggregator, so a change raised from
            // inside a quest reaches listeners the same way Init's change does.
            Quests.ForEach(x => x.QuestChanged += OnQuestChanged);
            
            _eventAggregator = eventAggregator;
            _questWinTooltipScene = slotScene.FindById<AbstractNode>("quest_complete_tooltip");
        }

        /// <summary>
        /// Parses the response first and then backs it up, so the backup starts out equal to the
        /// parsed state.
        /// </summary>
        public void InitQuestInfo(SpinResponse response)
        {
            Quests.ForEach(x => x.ParseProgressiveStates(response));
            Quests.ForEach(x => x.BackupQuestInfo());
        }
        
        /// <summary>
        /// The order is the reverse of InitQuestInfo: the current state is backed up before the new
        /// response is parsed, so the backup holds the state from before this spin.
        /// </summary>
        public void UpdateQuestInfo(SpinResponse response)
        {
            Quests.ForEach(x => x.BackupQuestInfo());
            Quests.ForEach(x => x.ParseProgressiveStates(response));
        }

        public void Init(bool isDimmed)
        {
            ActivateQuest(isDimmed);
            ActivateLamp();
            ActivateTier(isDimmed);
            UpdateProgress();
            UpdateReels();
            SendQuestChangeEvent(CurrentQuestIndex);
        }

        /// <summary>
        /// Everything except the final UpdateProgress runs only when a quest reports a new quest.
        /// In that case progress is shown full, the code waits, any win is shown, and then either
        /// the tier ends or the lamp and quest transitions play. UpdateReels runs last.
        /// </summary>
        public async Task UpdateAsync(SpinResponse response)
        {
            if (IsNewQuest)
            {
                SetMaxProgress();
                await Task.Delay(DelayAfterMaxProgress);

                if (WinAmount > 0)
                {
                    await ShowQuestCompletedTooltip(WinAmount);
                }

                if (IsNewTier)
                {
                    await EndTierAsync();

                    // After a tier ends, the tier, lamp and quest are reactivated only when the
                    // response leads to no scatter minigame, scatter or bonus.
                    if (!response.IsScatterTypeMinigame() && !response.IsScatter && !response.IsBonus)
                    {
                        ActivateTier(false);
                        ActivateLamp();
                        ActivateQuest(false);
                        SendQuestChangeEvent(CurrentQuestIndex);
                    }
                }
                else
                {
                    // The lamp and quest transitions run in parallel, and the method waits for
                    // both to finish.
                    await Task.WhenAll(ActivateLampAsync(), ActivateQuestAsync());
                }
                
                UpdateReels();
            }
            
            // Runs on every call, whether or not there is a new quest.
            UpdateProgress();
        }

        private Task ShowQuestCompletedTooltip(double winAmount)
        {
            _questWinTooltipScene
                .FindById<AbstractTextRendererNode>("coins_txt").TextRenderer.Text = winAmount.ToCommaSeparatedString();
            return _questWinTooltipScene.Game.FramePulse.StartActionAsync(_questWinTooltipScene.GetAnimation("show"));
        }

        private void ActivateQuest(bool isDimmed)
        {
            Quests.ForEach(x => x.ActivateQuest(isDimmed));
        }
        
        private Task ActivateQuestAsync()
        {
            return Task.WhenAll(Quests.Select(x => x.ActivateQuestAsync()));
        }

        private void ActivateLamp()
        {
            Quests.ForEach(x => x.ActivateLamp());
        }
        
        private Task EndTierAsync()
        {
            // Each quest ends its tier separately: Win if that quest reports a new tier, Lose
            // otherwise.
            return Task.WhenAll(Quests.Select(x => x.EndTierAsync(x.IsNewTier ? TierWinType.Win : TierWinType.Lose)));
        }

        private Task ActivateLampAsync()
        {
            return Task.WhenAll(Quests.Select(x => x.ActivateLampAsync()));
        }

        private void ActivateTier(bool isDimmed)
        {
            Quests.ForEach(x => x.ActivateTier(isDimmed));
        }
        
        private Task ActivateTierAsync()
        {
            return Task.WhenAll(Quests.Select(x => x.ActivateTierAsync()));
        }

        private void UpdateProgress()
        {
            Quests.ForEach(x => x.UpdateProgress());
        }
        
        private void SetMaxProgress()
        {
            Quests.ForEach(x => x.SetMaxProgress());
        }

        private void UpdateReels()
        {
            Quests.ForEach(x => x.UpdateReels());
        }

        private void SendQuestChangeEvent(int questIndex)
        {
            // The returned task is not awaited, so the caller goes on without waiting for the
            // message to be handled.
            _eventAggregator.SendMessageAsync(new Slot223Events.QuestChanged(questIndex));
        }

        private void OnQuestChanged(int questIndex)
        {
            SendQuestChangeEvent(questIndex);
        }
    }
}
