/*
 * Declares an async synchronize step and an async process step that takes an int reel id.
 */
namespace TelmeRia.Shared.Slot.CheatArea.Processor
{
    using System.Threading.Tasks;

    public interface ICheatProcessor
    {
        Task SynchronizeAsync();

        Task ProcessAsync(int reelId);
    }
}
