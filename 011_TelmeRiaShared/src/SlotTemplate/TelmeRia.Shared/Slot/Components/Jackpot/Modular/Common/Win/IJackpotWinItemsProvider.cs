/*
 * Returns a list of JackpotWinItem entries through one method.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Win
{
    using System.Collections.Generic;

    public interface IJackpotWinItemsProvider
    {
        IList<JackpotWinItem> GetWonItems();
    }
}
