namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers;

public enum Slot349ProgressionColor
{
    Red,
    Green
}
