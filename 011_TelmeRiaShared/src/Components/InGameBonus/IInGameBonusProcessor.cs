using System.Threading.Tasks;

namespace TelmeRia.Slot.Components.InGameBonus
{
    /// <summary>
    /// The main goal of this interface is to process some substitute icons special effect components. like ExpandableBattery, etc.
    /// </summary>
    public interface IInGameBonusProcessor<in TProcessItem, TProcessItemResult> 
        where TProcessItem :class
    {
        Task StartAsync();
        Task<TProcessItemResult> ProcessNextAsync(TProcessItem item);
        Task EndAsync();
    }
}
