namespace TelmeRia.Shared.ExternalBonusGame
{
    public class ExternalBonusGameMachineEvents
    {
        // The external bonus game that the machine launched has ended.
        public class Ended { }
    }
}
