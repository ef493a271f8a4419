/*
 * Builds slot 306's component set by taking everything Slot105Builder adds, with
 * Slot306BuilderModule as its type argument, and adding one extra component.
 */
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using ReelsEngine.CheatProtection;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot306Builder : Slot105Builder<Slot306BuilderModule>
    {
        public Slot306Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The base call runs first, so the full shared set exists before the new total-win
            // animation component joins it.
            base.AddComponentsInternal();
            Bootstrapper.AddComponent<TotalWinAnimationComponentNew>();
        }
    }
}
