/*
 * Switches the display between the regular slot and the respin slot. Initialize builds the
 * switcher, then picks the slot by asking the feature detector about the start-game spin response.
 * After that, LockItLink Start and End messages switch to the respin slot and back. Each handler
 * first awaits the message's awaiter, so the switch happens only once that task completes.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot190
{
    using TelmeRia.Shared.Slot.Components.LockItLink.Events;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
    using TelmeRia.Slot.Slot.Slot190.SlotSwitch;
    using Slots.Common;
    using System.Threading.Tasks;

    internal class Slot190SlotSwitcherComponent : ListenerSlotComponent, IListener<LockItLinkEvents.Start>,
        IListener<LockItLinkEvents.End>
    {
        private ISlotSwitcher _switcher;
        private readonly IActivityEngineDetector _featureDetector;
        
        /// <summary>
        /// Used both as the slot_{0} node suffix and as the engine index inside
        /// Slot190SlotSwitcher.
        /// </summary>
        private const int RegularSlotIndex = 0;
        private const int RespinSlotIndex = 1;

        public Slot190SlotSwitcherComponent(IActivityEngineDetector featureDetector)
        {
            _featureDetector = featureDetector;
        }

        public override void Initialize()
        {
            base.Initialize();

            _switcher = CreateSlotSwitcher();
            var response = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;
            // Evaluates the restored spin's view reels so a game resumed mid-feature opens on the
            // respin slot.
            var currentValue = _featureDetector.IsActive(
                response.ViewReels,
                response,
                null);
            SetRespinSlot(currentValue);
        }

        private ISlotSwitcher CreateSlotSwitcher()
        {
            var mme = (MultiEngineMachineEnvironment) MachineEnvironment;
            // Regular slot uses mode 0 and respin slot mode 1; the switcher's Initialize must run
            // before any Switch call.
            var res = new Slot190SlotSwitcher(mme.MultiReelEngines.ReelEngines, mme.SlotScene, 
                RegularSlotIndex, RespinSlotIndex, 0, 1, Slot190Constants.RespinEngineIndexes);
            res.Initialize();

            return res;
        }

        private void SetRespinSlot(bool value) => _switcher.Switch(value ? RespinSlotIndex : RegularSlotIndex);
        
        /// <summary>
        /// async void handler: the caller does not wait for it, and the switch runs only after
        /// message.Awaiter completes.
        /// </summary>
        public async void Handle(LockItLinkEvents.Start message)
        {
            await message.Awaiter.Task;
            SetRespinSlot(true);
        }

        public async void Handle(LockItLinkEvents.End message)
        {
            await message.Awaiter.Task;
            SetRespinSlot(false);
        }
    }
}
