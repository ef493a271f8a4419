/*
 * Takes a whole AnticipationResult through Update and answers per reel by int index: whether an
 * anticipation exists, its IReelAnticipationResult, a custom reel override, and, asynchronously
 * and cancellably, an IReelAnticipator.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Anticipation
{
    public interface IAnticipationProvider
    {
        void Update(AnticipationResult data);

        Task<IReelAnticipator> GetAnticipationAsync(int reelIndex, CancellationToken token);

        bool HasAnticipation(int reelIndex);

        IReelAnticipationResult GetAnticipationResult(int reelIndex);

        int GetCustomReelOverride(int reelIndex);
    }
}
