namespace TelmeRia.Slot.Slot.Slot218.DataProvider
{
    /// <summary>
    /// The coloured eggs of slot 218, each with its own progress (in the order of their progress ids).
    /// </summary>
    public enum ColoredEggsEnum
    {
        Pink,
        Green,
        Blue,
        Purple,
        Red
    }
}
