/*
 * Drives the red jackpots panel and each jackpot holder's progress by posting state machine events
 * to scene nodes. Nodes are looked up by id on every call, and a missing node is skipped. The
 * holder index is formatted into RedJackpotHolderFormat. UpdateAllProgressions first maps jackpot
 * ids to that index, whereas ResetProgression and SetProgression use the number they are given
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Configs;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression
{
    /// <summary>
    /// The jackpots' progression of the red (gold) free spins: the panel (red_jackpots) and, per jackpot fly target
    /// (the progression config's red jackpot holders), its progress shown as the state progress_N.
    /// </summary>
    public class Slot376JackpotUpdateProgress : ISlot376JackpotUpdateProgress
    {
        private const string PanelId = "red_jackpots";
        private const string ProgressStateFormat = "progress_{0}";

        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISlot376ProgressionConfig _progressionConfig;
        private readonly Slot376CashIconsConfig _cashIconsConfig;

        public Slot376JackpotUpdateProgress(ISlotSceneProvider slotSceneProvider,
            ISlot376ProgressionConfig progressionConfig, Slot376CashIconsConfig cashIconsConfig)
        {
            _slotSceneProvider = slotSceneProvider;
            _progressionConfig = progressionConfig;
            _cashIconsConfig = cashIconsConfig;
        }

        public void Show()
        {
            GetNode(PanelId)?.PostStateMachineEvent("show");
        }

        public void Hide()
        {
            GetNode(PanelId)?.PostStateMachineEvent("hide");
        }

        public Task UpdateProgressionAsync(int jackpotId, int progress, CancellationToken token)
        {
            // Progress 3 posts "progress_3" and can be awaited; when the holder is missing, the
            // method returns a task that has already completed.
            return GetJackpot(jackpotId)?.PostStateMachineEventAsync(string.Format(ProgressStateFormat, progress), token)
                   ?? Task.CompletedTask;
        }

        public void UpdateAllProgressions(List<Slot376RedFreeSpinProgressionItem> jackpotProgressionItems)
        {
            // A null list falls back to the config's default targets, which go through the same id
            // mapping.
            foreach (var item in jackpotProgressionItems ?? _cashIconsConfig.DefaultJackpotProgressionTargets)
            {
                // A jackpot id that has no fly id mapped is used as the holder index unchanged.
                SetProgression(GetFlyId(item.JackpotId), item.Progress);
            }
        }

        public void ResetProgression(int jackpotId)
        {
            SetProgression(jackpotId, 0);
        }

        public void ResetAllProgressions()
        {
            // The mapping's values are already holder indices, so they are reset without further
            // mapping; each holder is set to "progress_0".
            foreach (var jackpotId in _cashIconsConfig.JackpotIdToFlyIdMapping.Values)
            {
                ResetProgression(jackpotId);
            }
        }

        public bool IsMegaJackpotAnticipationActive(List<Slot376RedFreeSpinProgressionItem> jackpotProgressionItems)
        {
            // True only when an item's jackpot maps to the social jackpot name and sits one step
            // below its target. For example, Target 5 with Progress 4 gives true. A null list
            // gives false.
            return jackpotProgressionItems != null && jackpotProgressionItems.Any(x =>
                _cashIconsConfig.IconsToJackpotMapping.TryGetValue(x.JackpotId, out var name)
                && name == _cashIconsConfig.SocialJackpotName
                && x.Progress == x.Target - 1);
        }

        private void SetProgression(int jackpotId, int progress)
        {
            GetJackpot(jackpotId)?.PostStateMachineEvent(string.Format(ProgressStateFormat, progress));
        }

        private int GetFlyId(int jackpotId)
        {
            // An id missing from the mapping falls through as itself.
            return _cashIconsConfig.JackpotIdToFlyIdMapping.TryGetValue(jackpotId, out var flyId) ? flyId : jackpotId;
        }

        private ControlNode GetJackpot(int jackpotId)
        {
            return GetNode(string.Format(_progressionConfig.RedJackpotHolderFormat, jackpotId));
        }

        private ControlNode GetNode(string id)
        {
            return _slotSceneProvider.SlotScene.FindById<ControlNode>(id);
        }
    }
}
