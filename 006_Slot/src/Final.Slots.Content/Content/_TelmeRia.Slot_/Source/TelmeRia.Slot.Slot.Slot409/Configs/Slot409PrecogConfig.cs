/*
 * Fixed precog animation ids, state name, probability and win multiplier; every getter returns a
 * constant.
 */
namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409PrecogConfig
{
    public string PrecogId => "precog_animation";
    public string PrecogAnimId => "precog_anim";
    public string AnimationState => "animation";
    public int Probability => 50;
    public int WinMultiplier => 12;
}
