using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    /// <summary>
    /// Plays one iteration of Slot245's fallen icons (one step of <see cref="Slot245FallenIconsProcessor"/>).
    /// </summary>
    public interface ISlot245FallenIconsIterationProcessor
    {
        Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token);
    }
}
