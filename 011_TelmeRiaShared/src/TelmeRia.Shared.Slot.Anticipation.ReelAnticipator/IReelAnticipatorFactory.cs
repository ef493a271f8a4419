/*
 * Builds an IReelAnticipator from one IReelAnticipationResult, asynchronously and cancellably;
 * IAnticipationProvider.GetAnticipationAsync hands out the same type.
 */
using TelmeRia.Shared.Slot.Anticipation;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Anticipation.ReelAnticipator
{
    public interface IReelAnticipatorFactory
    {
        Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token);
    }
}
