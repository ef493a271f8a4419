/*
 * Logs SDK events for diagnostics. Once the machine reports it is initialized, it subscribes to a
 * fixed set of event names under the MACHINE, MONITORING and ERRORS topics. Each subscription
 * writes the topic, the name and the raw payload to the info log and does nothing else. The only
 * state is the SDK wrapper; OnDispose removes the MachineInitialized hook, and OnStop does
 * nothing.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Sdk;
using Slots.Common.Controllers;
using Slots.Common.Utils;
using XLog;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotDebugController :
        ControllerBase
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;

        public SharedSlotDebugController(SharedSlotSdkWrapper sharedSlotSdkWrapper)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
        }

        protected override Task OnInitializeAsync()
        {
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Subscriptions wait for MachineInitialized, the same point the other SDK controllers use
        /// for their own subscriptions.
        /// </summary>
        private void OnMachineInitialized()
        {
            SubscribeMachineEvents();
            SubscribeMonitoringEvents();
            SubscribeErrorEvents();
        }

        /// <summary>
        /// Lists machine lifecycle, spin, reward, balance, feature, popup, paytable, bonus and
        /// disposing events, all under the MACHINE topic.
        /// </summary>
        private void SubscribeMachineEvents()
        {
            new[]
                {
                    "INITIALIZE_STARTED",
                    "INITIALIZE_FAILED",
                    "INITIALIZE_PROGRESS",
                    "INITIALIZE_FINISHED",

                    "RENDER_STARTED",

                    "SPIN_REELS_READY_TO_SPIN",
                    "SPIN_REELS_STARTED",
                    "SPIN_REELS_READY_TO_STOP",
                    "SPIN_REELS_STOPPED",

                    "SPIN_REWARD_CYCLE_STARTED",
                    "SPIN_REWARD_REWARD_ANIMATION",
                    "SPIN_REWARD_CYCLE_FINISHED",

                    "BALANCE_TRANSACTION_SENT",

                    "REELS_FEATURE_STARTED",
                    "REELS_FEATURE_RESTORED",
                    "REELS_FEATURE_PROGRESS",
                    "REELS_FEATURE_FINISHED",

                    "POPUP_OPENED",
                    "POPUP_CLOSED",

                    "PAYTABLES_OPENED",
                    "PAYTABLES_CLOSED",

                    "BONUS_STARTED",
                    "BONUS_RESTORED",
                    "BONUS_PROGRESS",
                    "BONUS_FINISHED",

                    "DISPOSING_FAILED",
                    "DISPOSING_FINISHED",
                    "DISPOSING_STARTED"
                }
                .ForEach(eventName => { SubscribeEvent("MACHINE", eventName); });
        }

        private void SubscribeMonitoringEvents()
        {
            new[]
                {
                    "WORKER_NOT_RESPONDED",
                    "FRAMES_DROPPED_ALERT",
                    "PENDING_REQUESTS_LIMIT_EXCEEDED",
                    "PING_TIME_EXCEEDED"
                }
                .ForEach(eventName => { SubscribeEvent("MONITORING", eventName); });
        }

        private void SubscribeErrorEvents()
        {
            new[]
                {
                    "UNHANDLED_ERROR",
                    "SERVER_ERROR",
                    "NETWORK_ERROR"
                }
                .ForEach(eventName => { SubscribeEvent("ERRORS", eventName); });
        }

        /// <summary>
        /// The lambda captures topic and name, so each log line identifies its own event even
        /// though every handler has the same shape.
        /// </summary>
        private void SubscribeEvent(string topic, string name)
        {
            _sharedSlotSdkWrapper.Subscribe(topic, name, data =>
            {
                Log.Info($"[SharedSlotDebugController] EVENT RECEIVED: {topic} - {name} - {data}");
            });
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
        }
    }
}
