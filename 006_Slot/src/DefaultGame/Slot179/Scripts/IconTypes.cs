namespace TelmeRia.Slot.Slot.Slot179
{
	/// <summary>Slot 179's bonus icons (its slot params' scatter icons).</summary>
	internal enum IconTypes
	{
		Diamond = 1,
		Teal = 31
	}
}
