/*
 * Marker and message classes for this game. The four empty classes signal by their type alone.
 * LevelCompleted and NewLevelAchieved each carry a level number that is set once, in the
 * constructor.
 */
namespace TelmeRia.Slot.Slot.Slot235
{
    public class Slot235Events
    {
        public class NewAdventureStarted
        {
        }

        public class WinDoubled
        {
        }

        public class DragonSpinStarted
        {
        }

        public class DragonSpinEnded
        {
        }

        public class LevelCompleted
        {
            public readonly int Level;

            public LevelCompleted(int level)
            {
                Level = level;
            }
        }

        public class NewLevelAchieved
        {
            public readonly int Level;

            public NewLevelAchieved(int level)
            {
                Level = level;
            }
        }
    }
}
