/*
 * Immutable progress state for two slots. Each slot has an integer progress value and enabled and
 * visible flags, all fixed by the constructor.
 */
namespace ZALVETIA.Common.UI.Model.Progress
{
    public class ProgressInfo
    {
        public static readonly ProgressInfo EmptyProgress = new ProgressInfo(SlotProgress.EmptyProgress, SlotProgress.EmptyProgress);

        public SlotProgress Slot1Progress { get; }

        public SlotProgress Slot2Progress { get; }

        public ProgressInfo(SlotProgress slot1Progress, SlotProgress slot2Progress)
        {
            Slot1Progress = slot1Progress;
            Slot2Progress = slot2Progress;
        }
    }

    public class SlotProgress
    {
        /// <summary>
        /// Zero progress, disabled and hidden. ProgressInfo.EmptyProgress reuses this one instance
        /// for both slots, which works because no property has a setter.
        /// </summary>
        public static readonly SlotProgress EmptyProgress = new SlotProgress(0, false, false);

        public int Progress { get; }

        public bool IsEnabled { get; }

        public bool IsVisible { get; }

        public SlotProgress(int progress, bool isEnabled, bool isVisible)
        {
            Progress = progress;
            IsEnabled = isEnabled;
            IsVisible = isVisible;
        }
    }
}
