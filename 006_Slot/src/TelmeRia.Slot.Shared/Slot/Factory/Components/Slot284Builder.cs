/*
 * Reuses the Slot203 builder unchanged and only binds it to Slot284BuilderModule.
 */
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot284Builder: Slot203Builder<Slot284BuilderModule>
    {
        public Slot284Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
} 
