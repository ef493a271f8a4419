/*
 * Manages sticky watermarks. It loads objects for the dynamic icons to stick, sets indicator
 * progress directly or updates it with cancellation, returns an upgrade-progress interval action,
 * and switches the feature on or off.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot270.StickyWatermarks
{
    public interface IStickyWatermarkController
    {
        Task LoadWatermarkObjectsAsync(IList<DynamicIcon> iconsToStick);
        Task UpdateIndicatorProgressAsync(int currentProgress, CancellationToken token);
        AbstractIntervalAction GetUpgradeProgressAction();
        void SetCurrentProgress(int progressValue);
        void SetFeatureState(bool isEnabled);
    }
}
