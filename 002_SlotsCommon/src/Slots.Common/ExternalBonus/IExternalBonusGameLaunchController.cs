/*
 * Launch modes for bonus games, plus a controller that plays a game from its BonusGameData and
 * asynchronously returns a result, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.ExternalBonus
{
    public enum BonusLaunchMode
    {
        SlotBonus = 0,
        MfeBonus = 1
    }

    public interface IExternalBonusGameLaunchController
    {
        Task<ExternalBonusGameResult> PlayBonusAsync(BonusGameData bonusGameData, CancellationToken token);
    }
}
