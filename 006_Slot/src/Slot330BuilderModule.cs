using TelmeRia.Slot.Slot.Slot317.Modules;

namespace TelmeRia.Slot.BootstrapperModules
{
    // 330 repeats 317 (Slot330Builder is 317's builder with its own social jackpot name): 317's module, nothing differs.
    public class Slot330BuilderModule : Slot317BuilderModule
    {
    }
}
