/*
 * Empty marker types whose message type alone means play or stop background music.
 */
namespace Slots.Common.StagesBase
{
    public class BackgroundSoundEvents
    {
        public class Play
        {
        }

        public class Stop
        {
        }
    }
}
