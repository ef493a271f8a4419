/*
 * Declares an async buy-bonus call taking a bet token, a request GUID string and an optional int
 * choice that defaults to 0, returning any reference type the caller picks.
 */
namespace TelmeRia.Shared.Slot.BuyBonus.Service.Api
{
    using System.Threading.Tasks;

    public interface IBuyBonusApi
    {
        Task<T> BuyBonusAsync<T>(string betToken, string requestGuid, int choice = 0)
            where T : class;
    }
}
