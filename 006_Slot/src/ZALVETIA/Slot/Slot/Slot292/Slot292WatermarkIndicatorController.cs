/*
 * Drives the on-screen watermark counter. It reads the collected watermark total and this spin's
 * dynamic icon values from the current spin response, derives the number to display, writes it
 * into the indicator's "value" text and plays the indicator's "win" state. The number starts from
 * the total before this spin plus the flying icons' values, then grows as callers add amounts
 * through AddIntoCurrentProgressAsync; ResetCurrentSpinProgress clears that running amount.
 * Whenever the number reaches the configured limit it is clamped to it and the max-limit popup is
 * shown.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot270.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292WatermarkIndicatorController
    {
        private readonly IWatermarkIconsConfig _watermarkIconsConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IWatermarkIconIdsProvider _watermarkIconIdsProvider;
        private readonly Slot292WatermarkMaxLimitController _watermarkMaxLimitController;
        private readonly Lazy<ControlNode> _progressIndicator;
        private readonly Lazy<AbstractTextRendererNode> _progressIndicatorAmountText;
        /// <summary>
        /// Amount added so far during the current spin; only ResetCurrentSpinProgress sets it back
        /// to zero.
        /// </summary>
        private int _tempWatermarkProgress;

        /// <summary>
        /// Uses only the first collected amount; an empty sequence gives 0.
        /// </summary>
        private int GetCurrentWatermarkProgress => _responseProvider.Current.GetCollectedWatermarksAmount().FirstOrDefault();
        /// <summary>
        /// Subtracting this spin's icon values gives the total before the spin, e.g. 30 collected
        /// with icons worth 5 and 3 gives 22.
        /// </summary>
        private int GetWatermarkStartPointProgress => GetCurrentWatermarkProgress - GetTotalWinWatermarkAmount;
        private int GetTotalWinWatermarkAmount => _responseProvider.Current.GetDynamicIcons().Sum(i => i.value);
        private bool IsMaxLimitReached => GetCurrentWatermarkProgress >= _watermarkIconsConfig.TotalWatermarkFeatureLimit;
        public void ResetCurrentSpinProgress() => _tempWatermarkProgress = 0;

        public Slot292WatermarkIndicatorController(ISlotSceneProvider slotSceneProvider, IWatermarkIconsConfig watermarkIconsConfig, string indicatorObjectName, IResponseProvider<SpinResponse> responseProvider,
            IWatermarkIconIdsProvider watermarkIconIdsProvider, Slot292WatermarkMaxLimitController watermarkMaxLimitController)
        {
            _watermarkIconsConfig = watermarkIconsConfig;
            _responseProvider = responseProvider;
            _watermarkIconIdsProvider = watermarkIconIdsProvider;
            _watermarkMaxLimitController = watermarkMaxLimitController;
            // Both lookups run on first use rather than at construction, so the scene must contain
            // the indicator by then.
            _progressIndicator = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(indicatorObjectName));
            _progressIndicatorAmountText = new Lazy<AbstractTextRendererNode>(() => _progressIndicator.Value.FindById<AbstractTextRendererNode>("value"));
        }

        public Task AddIntoCurrentProgressAsync(int amount, CancellationToken token)
        {
            _tempWatermarkProgress += amount;

            // Example: start point 22 and flying icons worth 5, with 3 then 4 added, give 34 on
            // the second call, unless the collected total already meets the limit.
            var progressToSet = IsMaxLimitReached
                ? _watermarkIconsConfig.TotalWatermarkFeatureLimit
                : GetWatermarkStartPointProgress + _tempWatermarkProgress + GetLowFlyIconsWatermarkAmount();

            SetCurrentProgress(progressToSet);
            return AnimateIndicatorAsync(token);
        }

        private async Task AnimateIndicatorAsync(CancellationToken token)
        {
            _progressIndicator.Value.PostStateMachineEvent("active");
            var duration = _progressIndicator.Value.GetStateActionDuration("win");
            // The cast truncates the duration before halving; after the win state event completes,
            // this extra half is waited on as well.
            var halfOfStateWaitDuration = (int)duration / 2;
            await _progressIndicator.Value.PostStateMachineEventAsync("win", token);
            await GameTimer.Wait(halfOfStateWaitDuration, null, token);
        }

        public AbstractIntervalAction GetUpdateIndicatorProgressAction()
        {
            // Same derivation as the running value but without the per-spin additions, so it shows
            // the start point plus the flying icon values.
            var progress = IsMaxLimitReached
                ? _watermarkIconsConfig.TotalWatermarkFeatureLimit
                : GetWatermarkStartPointProgress + GetLowFlyIconsWatermarkAmount();

            // The progress value is computed now, when the action is built, while the text is
            // written only when the returned action runs, alongside the win animation.
            return new ParallelInterval(
                new List<AbstractIntervalAction>
                {
                    new EmptyIntervalAction(0),
                    new FuncIntervalAction(() => SetCurrentProgress(progress), true),
                    _progressIndicator.Value.GetAnimation("win")
                });
        }

        public void SetCurrentProgress(int currentProgress)
        {
            // Reaching the limit, not only exceeding it, shows the popup, so every call at or
            // above the limit shows it again.
            var progressValueToSet = GetCheckedOnMaxValue(currentProgress, out var isProgressCompleted);
            _progressIndicatorAmountText.Value.TextRenderer.Text = progressValueToSet.ToString();
            if (isProgressCompleted)
            {
                _watermarkMaxLimitController.ShowMaxWatermarkLimitPopup();
            }
        }

        private int GetCheckedOnMaxValue(int progressValue, out bool isProgressCompleted)
        {
            var maxProgressValue = _watermarkIconsConfig.TotalWatermarkFeatureLimit;
            isProgressCompleted = progressValue >= maxProgressValue;
            return !isProgressCompleted ? progressValue : maxProgressValue;
        }

        private int GetLowFlyIconsWatermarkAmount()
        {
            // Sums only the values of icons whose ids are configured as flying.
            var dynamicIcons = _responseProvider.Current.GetDynamicIcons().ToList();
            var dynamicLowIcons = _watermarkIconIdsProvider.GetFlyingIconIds(dynamicIcons);
            return dynamicLowIcons.Sum(i => i.value);
        }
    }
}
