namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    // the reel engines of Slot383; the number names the background state "bg_{n}" (numbers are a guess: base game first)
    public enum Engine
    {
        Basic = 0,
        FreeSpins = 1
    }
}
