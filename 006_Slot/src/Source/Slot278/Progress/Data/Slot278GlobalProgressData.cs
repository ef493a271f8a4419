/*
 * Adds the level index and the progress within that level to an overall progress snapshot (Value,
 * Size, IsNew), as built by Slot278ProgressDataProvider.
 */
namespace TelmeRia.Slot.Slot.Slot278.Progress.Data
{
    public class Slot278GlobalProgressData: Slot278ProgressData
    {
        public int CurrentLevel { get; }
        public Slot278ProgressData CurrentLevelProgress { get; }

        public Slot278GlobalProgressData(int value, int size, bool isNew, int currentLevel,
            Slot278ProgressData currentLevelProgress): base(value, size, isNew)
        {
            CurrentLevelProgress = currentLevelProgress;
            CurrentLevel = currentLevel;
        }
    }
}
