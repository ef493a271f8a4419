namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers;

public enum Slot349ProgressionColor
{
    Red,
    Green,

    // the names the re-spins' end gives the bottles: the jackpot one, the other
    Golden = Red,
    Chilli = Green
}
