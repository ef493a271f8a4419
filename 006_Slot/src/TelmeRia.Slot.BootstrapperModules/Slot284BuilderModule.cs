/*
 * Reuses the Slot203 module's registrations unchanged, reporting sub-game id 284.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot284BuilderModule : Slot203BuilderModule
    {
        protected override int SubGameId => 284;
    }
}
