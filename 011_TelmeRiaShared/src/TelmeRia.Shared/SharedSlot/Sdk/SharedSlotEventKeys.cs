/*
 * Gives the machine's topics and event names a second, flat set of names by aliasing
 * SharedSlotConstants, so both sets refer to the same strings. Because they are const, the values
 * are copied into the code that uses them at compile time.
 */
namespace TelmeRia.Shared.SharedSlot.Sdk
{
    /// <summary>The topics and names of the shared slot machine's events, as the environment controllers name them.</summary>
    public static class SharedSlotEventKeys
    {
        /// <summary>
        /// Topics come first, then event names; a subscription or a sent event needs one of each.
        /// </summary>
        public const string MACHINE = SharedSlotConstants.Topics.Machine;
        public const string INPUT = SharedSlotConstants.Topics.Input;

        public const string ON_VIEWPORT_UPDATE = SharedSlotConstants.Events.OnViewportUpdate;
        public const string SHOW_PAYTABLES = SharedSlotConstants.Events.ShowPaytables;
        public const string POPUP_CLOSED = SharedSlotConstants.Events.PopupClosed;
        public const string REELS_FEATURE_RESTORED = SharedSlotConstants.Events.Reels.FeatureRestored;
        public const string REELS_AREA_UNHANDLED_GESTURE = SharedSlotConstants.Events.ReelsAreaUnhandledGesture;
        public const string SPIN_REELS_STARTED = SharedSlotConstants.Events.Spin.ReelsStarted;
        public const string SPIN_REELS_READY_TO_STOP = SharedSlotConstants.Events.Spin.ReelsReadyToStop;
        public const string SPIN_REELS_STOPPED = SharedSlotConstants.Events.Spin.ReelsStopped;
        public const string SPIN_REWARD_CYCLE_FINISHED = SharedSlotConstants.Events.Spin.RewardCycleFinished;

        /// <summary>
        /// The pointer events are kept apart from the machine's event names above.
        /// </summary>
        public const string POINTER_DOWN = SharedSlotConstants.Events.PointerDown;
        public const string POINTER_UP = SharedSlotConstants.Events.PointerUp;
        public const string POINTER_MOVE = SharedSlotConstants.Events.PointerMove;
    }
}
