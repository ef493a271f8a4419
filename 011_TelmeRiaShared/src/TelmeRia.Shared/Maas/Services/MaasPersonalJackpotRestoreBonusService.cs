using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Services
{
    /// <summary>
    /// Restores the personal jackpot bonuses a Maas machine left unplayed, before its start answer is used
    /// (ZentebexSlotService). No personal jackpot bonus API stands in the sources, so there is none to restore and the
    /// restore is done at once.
    /// </summary>
    public class MaasPersonalJackpotRestoreBonusService : IMaasPersonalJackpotRestoreBonusService
    {
        public Task RestoreBonusesAsync() => Task.CompletedTask;
    }
}
