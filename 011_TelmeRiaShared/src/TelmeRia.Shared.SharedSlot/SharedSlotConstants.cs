/*
 * Constants for talking to the shared slot container: a container id, topic names, event names
 * grouped by area, server error codes and reel feature types. The strings fit the containerId,
 * topic and event parameters of ISharedSlotSdkCommunicator. Because they are const, their values
 * are copied into calling assemblies at build time, so a changed value reaches another assembly
 * only when that assembly is rebuilt. String comparison is exact, so each value must match the
 * text exchanged character for character.
 */
namespace TelmeRia.Shared.SharedSlot
{
    public static class SharedSlotConstants
    {
        /// <summary>
        /// A single id string, of the kind that every containerId parameter in
        /// ISharedSlotSdkCommunicator takes.
        /// </summary>
        public const string ContainerId = "machine";

        /// <summary>
        /// Kept in its own class, apart from Topics, and holds the topic for custom events.
        /// </summary>
        public static class CustomTopics
        {
            public const string CustomEvents = "CUSTOM_EVENTS";
        }

        public static class Topics
        {
            public const string Machine = "MACHINE";

            /// <summary>
            /// Topics.Errors is a string, while Events.Errors further down is a nested class, so
            /// both need full qualification to be told apart.
            /// </summary>
            public const string Errors = "ERRORS";

            public const string Monitoring = "MONITORING";

            public const string System = "SYSTEM";

            public const string Input = "INPUT";
        }

        /// <summary>
        /// Nested classes group events by area; the members directly under Events are the ungrouped
        /// ones.
        /// </summary>
        public static class Events
        {
            public const string PopupOpened = "POPUP_OPENED";

            public const string PopupClosed = "POPUP_CLOSED";

            public const string PaytablesOpened = "PAYTABLES_OPENED";

            public const string PaytablesClosed = "PAYTABLES_CLOSED";

            public const string DisplayModeChanged = "DISPLAY_MODE_CHANGED";

            public const string ShowPaytables = "SHOW_PAYTABLES";

            public const string BonusStarted = "BONUS_STARTED";

            public const string BonusFinished = "BONUS_FINISHED";

            public const string BonusRestored = "BONUS_RESTORED";

            public const string TicketExpired = "TICKET_EXPIRED";

            /// <summary>
            /// The member name BetUpdate differs from its value, ON_BET_UPDATE, so search by the
            /// value when matching the other side.
            /// </summary>
            public const string BetUpdate = "ON_BET_UPDATE";

            public const string BalanceTransactionSent = "BALANCE_TRANSACTION_SENT";

            public const string ReelsAreaUnhandledGesture = "REELS_AREA_UNHANDLED_GESTURE";

            public const string BackButtonPressed = "BACK_BUTTON_PRESSED";

            public const string PointerDown = "POINTER_DOWN";

            public const string PointerUp = "POINTER_UP";

            public const string PointerMove = "POINTER_MOVE";

            public const string PointerOut = "POINTER_OUT";

            public const string OnViewportUpdate = "ON_VIEWPORT_UPDATE";

            public const string WagerChanged = "WAGER_CHANGED";


            /// <summary>
            /// Holds event names, whereas CustomTopics.CustomEvents holds a topic; the two share a
            /// name but not a role.
            /// </summary>
            public static class CustomEvents
            {
                public const string SharedSlotStatistics = "SHARED_SLOT_STATISTICS";
            }

            /// <summary>
            /// Spin.Start and Initialize.Start share a member name but hold different strings, so
            /// always qualify them by their class.
            /// </summary>
            public static class Spin
            {
                public const string ReelsReadyToSpin = "SPIN_REELS_READY_TO_SPIN";

                public const string ReelsReadyToStop = "SPIN_REELS_READY_TO_STOP";

                public const string ReelsStarted = "SPIN_REELS_STARTED";

                public const string ReelsStopped = "SPIN_REELS_STOPPED";

                public const string RewardCycleStarted = "SPIN_REWARD_CYCLE_STARTED";

                public const string RewardCycleFinished = "SPIN_REWARD_CYCLE_FINISHED";

                public const string RewardAnimation = "SPIN_REWARD_REWARD_ANIMATION";

                public const string Start = "SPIN_START";

                public const string Stop = "SPIN_STOP";

                /// <summary>
                /// Named SpinRequestComplete but valued SPIN_REELS_RESPONSE; it shares only its
                /// name with ISharedSlotSpinStateAggregator's SpinRequestComplete event.
                /// </summary>
                public const string SpinRequestComplete = "SPIN_REELS_RESPONSE";
            }

            public static class Dispose
            {
                public const string DisposeStarted = "DISPOSING_STARTED";

                public const string DisposeFinished = "DISPOSING_FINISHED";

                public const string DisposeFailed = "DISPOSING_FAILED";
            }

            public static class Errors
            {
                public const string UnhandledError = "UNHANDLED_ERROR";

                public const string ServerError = "SERVER_ERROR";

                public const string NetworkError = "NETWORK_ERROR";
            }

            public static class Initialize
            {
                public const string Start = "INITIALIZE";

                public const string Failed = "INITIALIZE_FAILED";

                public const string Finished = "INITIALIZE_FINISHED";

                public const string RenderStarted = "RENDER_STARTED";

                public const string Response = "INITIALIZE_RESPONSE";
            }

            public static class Reels
            {
                public const string FeatureStarted = "REELS_FEATURE_STARTED";

                public const string FeatureFinished = "REELS_FEATURE_FINISHED";

                public const string FeatureRestored = "REELS_FEATURE_RESTORED";
            }
        }

        /// <summary>
        /// Unlike the rest of the class these are ints, one positive and one negative, so they
        /// compare against numeric codes, not strings.
        /// </summary>
        public static class ServerErrorCodes
        {
            public const int SdkVersionUpdateCode = 422;

            public const int InvalidTicket = -11;
        }

        /// <summary>
        /// Spellings vary: FREE_SPIN_STARTED is singular beside FREE_SPINS_FINISHED, and
        /// RESPIN_FINISH ends differently from RESPIN_STARTED. Comparisons are exact, so leave the
        /// values as they are.
        /// </summary>
        public static class ReelsFeatureType
        {
            public const string FreeSpins = "FREE_SPINS";

            public const string FreeSpinsStarted = "FREE_SPIN_STARTED";

            public const string FreeSpinsFinished = "FREE_SPINS_FINISHED";


            public const string Respins = "RESPINS";

            public const string RespinsStarted = "RESPIN_STARTED";

            public const string RespinsFinished = "RESPIN_FINISH";
        }
    }
}
