/*
 * Reuses the whole Slot343 setup with Slot372BuilderModule and renames its social jackpot group.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot372Builder : Slot343Builder<Slot372BuilderModule>
    {
        public Slot372Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // This runs after the base call, so the rename acts on the jackpot components as the
            // base setup leaves them.
            Bootstrapper
                .ReplaceSocialJackpotComponentsWithDifferentName("Slot343SuperJackpot", "Slot372SuperJackpot");
        }
    }
}
