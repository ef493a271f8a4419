/*
 * Reuses the Slot137 jackpot tooltip without setting a denomination. It holds the inherited enable
 * action on SlotLock and releases it on SlotUnlock; SlotLock is sent by
 * Slot167SubscribeMakeRequestComponent.
 */
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot167.Jackpot
{
    internal class Slot167JackpotTooltipComponent :
        Slot137JackpotTooltipComponent,
        IListener<Slot167Events.SlotLock>,
        IListener<Slot167Events.SlotUnlock>
    {
        public Slot167JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider)
            : base(touchAreaProvider, default)
        {
        }

        protected override void SetTooltipDenomination(
            AbstractNode tooltip)
        {
        }

        public void Handle(Slot167Events.SlotLock message)
            => _enableAction.Hold();

        public void Handle(Slot167Events.SlotUnlock message)
            => _enableAction.Release();
    }
}
