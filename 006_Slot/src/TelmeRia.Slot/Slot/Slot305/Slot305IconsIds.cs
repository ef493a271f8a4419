namespace TelmeRia.Slot.Slot.Slot305
{
    /// <summary>Icon ids of slot 305 (the number in each name is the icon's id).</summary>
    public static class Slot305IconsIds
    {
        public const int Icon23_Jp_Mini = 23;
        public const int Icon24_Jp_Minor = 24;
        public const int Icon25_Jp_Major = 25;
    }
}
