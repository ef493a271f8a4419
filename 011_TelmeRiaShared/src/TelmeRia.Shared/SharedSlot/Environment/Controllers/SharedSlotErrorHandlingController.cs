using System;
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Sdk;
using Slots.Common.Controllers;
using XLog;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    /// <summary>
    /// The shared slot's errors: those the machine reports (its ERRORS topic), the ones of its loading and the ones the
    /// environment meets. Each is written to the event stream and told to the slot game, which stops loading on it.
    /// </summary>
    public class SharedSlotErrorHandlingController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SharedSlotErrorHandlingController));

        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotEventStream _eventStream;

        public event Action ErrorReceived;

        public SharedSlotErrorHandlingController(SharedSlotSdkWrapper sharedSlotSdkWrapper, SharedSlotEventStream eventStream)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _eventStream = eventStream;
        }

        protected override Task OnInitializeAsync()
        {
            SubscribeMachineError(SharedSlotConstants.Events.Errors.UnhandledError);
            SubscribeMachineError(SharedSlotConstants.Events.Errors.ServerError);
            SubscribeMachineError(SharedSlotConstants.Events.Errors.NetworkError);

            return Task.CompletedTask;
        }

        private void SubscribeMachineError(string errorName)
        {
            _sharedSlotSdkWrapper.Subscribe(SharedSlotConstants.Topics.Errors, errorName, jsonData =>
            {
                Log.Error($"SHARED_SDK machine error {errorName}: {jsonData}");
                _eventStream.MachineError(errorName, jsonData);
                ErrorReceived?.Invoke();
            });
        }

        public void InitError(string description)
        {
            Log.Error($"SHARED_SDK init error: {description}");
            _eventStream.InitError(description);
            ErrorReceived?.Invoke();
        }

        public void UnhandledError(Exception exception)
        {
            _eventStream.UnhandledError(exception.ToString());
            ErrorReceived?.Invoke();
        }
    }
}
