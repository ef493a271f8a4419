namespace TelmeRia.Slot.BootstrapperModules
{
	// Slot126Builder repeats Slot111Builder (it is a Slot111Builder<Slot126BuilderModule>) and names no class of its own.
	public class Slot126BuilderModule : Slot111BuilderModule
	{
	}
}
