using System;

namespace TelmeRia.Shared.SlotGame.Balance
{
    /// <summary>
    /// Balance observer
    /// </summary>
    public interface ISlotBalance
    {
        /// <summary>
        /// Occurs when balance is updated
        /// </summary>
        event Action<long> Updated;
    }
}
