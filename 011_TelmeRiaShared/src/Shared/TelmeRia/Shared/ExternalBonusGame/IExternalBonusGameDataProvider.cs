/*
 * Supplies external bonus game entries as an IList of BonusGameData.
 */
using System.Collections.Generic;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Shared.ExternalBonusGame
{
    public interface IExternalBonusGameDataProvider
    {
        IList<BonusGameData> GetData();
    }
}
