/*
 * Immutable pair of red and green bottle progress states for the slot's progression.
 */
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin
{
    /// <summary>
    /// Состояние прогрессии слота
    /// </summary>
    public class Slot349ProgressDto
    {
        public readonly Slot349BottleProgressDto RedBottle;
        public readonly Slot349BottleProgressDto GreenBottle;

        /// <summary>
        /// Both arguments are stored as given, with no null checks.
        /// </summary>
        public Slot349ProgressDto(Slot349BottleProgressDto redBottle, Slot349BottleProgressDto greenBottle)
        {
            RedBottle = redBottle;
            GreenBottle = greenBottle;
        }
        
        /// <summary>
        /// One shared instance whose two bottles are both built from false and 0f, so every reader
        /// of EMPTY gets the same object.
        /// </summary>
        public static Slot349ProgressDto EMPTY =
            new Slot349ProgressDto(new Slot349BottleProgressDto(false, 0f), new Slot349BottleProgressDto(false, 0f));
    }
}
