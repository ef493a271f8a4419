/*
 * Start and stop calls for background music.
 */
namespace Slots.Common.StagesBase
{
    public interface IBackgroundSound
    {
        void PlayMusic();

        void StopMusic();
    }
}
