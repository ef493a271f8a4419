/*
 * Holds string keys for the free-spins and frenzy anticipation, each as a controller name and an
 * anticipation name.
 */
namespace TelmeRia.Slot.Slot.Slot340.Anticipation
{
    public class Slot340AnticipationConstants
    {
        public const string FreeSpinsAnticipationController = "FreeSpinsAnticipationController";
        public const string FreeSpinsAnticipation = "FreeSpinsAnticipation";

        public const string FrenzyAnticipationController = "FrenzyAnticipationController";
        public const string FrenzyAnticipation = "FrenzyAnticipation";
    }
}
