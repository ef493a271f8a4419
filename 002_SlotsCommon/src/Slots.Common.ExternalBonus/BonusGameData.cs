namespace Slots.Common.ExternalBonus
{
    /// <summary>
    /// The data of an external bonus game (one that a machine plays outside its own screen): handed from its
    /// provider through the inbox and the launch/ready/finished events to the launch controller.
    /// </summary>
    public class BonusGameData
    {
    }
}
