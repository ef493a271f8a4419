namespace TelmeRia.Shared.ExternalBonusGame.ExternalBonusGameMachineEvents
{
    // The external bonus game that the machine launched has ended.
    public class Ended { }
}
