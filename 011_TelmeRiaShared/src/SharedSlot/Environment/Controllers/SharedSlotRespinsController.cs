/*
 * Tracks whether the shared slot is in respins by setting the spin-state provider's IsRespins
 * flag, which the level experience controller reads to skip experience updates. A closed popup of
 * type RESPIN_STARTED sets the flag and RESPIN_FINISH clears it; a restored reels feature sets it
 * only when that feature is respins. Both SDK subscriptions are made after MachineInitialized.
 */
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using Newtonsoft.Json;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotRespinsController : ControllerBase
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotSpinStateProvider _spinStateProvider;

        public SharedSlotRespinsController(SharedSlotSdkWrapper sharedSlotSdkWrapper, SharedSlotSpinStateProvider spinStateProvider)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _spinStateProvider = spinStateProvider;
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
        }

        protected override System.Threading.Tasks.Task OnInitializeAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.REELS_FEATURE_RESTORED, OnReelsFeature);
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.POPUP_CLOSED, OnPopupClosed);
        }
        
        private void OnPopupClosed(string jsonData)
        {
            // Other popup types, free-spin ones included, leave the flag unchanged.
            var reelsFeature = JsonConvert.DeserializeObject<ReelsFeatureDto>(jsonData);
            switch (reelsFeature.Type)
            {
                case ReelsFeatureDto.RESPIN_STARTED:
                    OnRespinsState(true);
                    break;
                
                case ReelsFeatureDto.RESPIN_FINISH:
                    OnRespinsState(false);
                    break;
            }
        }

        private void OnReelsFeature(string jsonData)
        {
            var reelsFeature = JsonConvert.DeserializeObject<ReelsFeatureDto>(jsonData);
            // A restored feature can only set the flag; it never clears it.
            if (reelsFeature.IsRespins())
            {
                OnRespinsState(true);
            }
        }

        private void OnRespinsState(bool state)
        {
            // Other controllers share this provider instance, so the value set here is what they
            // see on their next read.
            _spinStateProvider.IsRespins = state;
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
