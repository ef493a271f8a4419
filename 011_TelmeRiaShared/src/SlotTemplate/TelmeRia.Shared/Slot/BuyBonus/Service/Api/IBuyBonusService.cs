/*
 * Declares a generic service that turns a long bet value into an async result of type TOut.
 */
namespace TelmeRia.Shared.Slot.BuyBonus.Service.Api
{
    using System.Threading.Tasks;

    public interface IBuyBonusService<TIn, TOut>
        where TIn : class
        where TOut : class
    {
        Task<TOut> BuyBonusAsync(long betValue);
    }
}
