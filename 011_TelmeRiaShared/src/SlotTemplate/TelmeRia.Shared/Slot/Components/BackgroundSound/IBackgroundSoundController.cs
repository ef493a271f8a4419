/*
 * Declares async play, stop and fade-out operations, each taking a CancellationToken so callers
 * can abandon them midway.
 */
namespace TelmeRia.Shared.Slot.Components.BackgroundSound
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IBackgroundSoundController
    {
        Task PlayAsync(CancellationToken token);

        Task StopAsync(CancellationToken token);

        Task FadeOutAsync(CancellationToken token);
    }
}
