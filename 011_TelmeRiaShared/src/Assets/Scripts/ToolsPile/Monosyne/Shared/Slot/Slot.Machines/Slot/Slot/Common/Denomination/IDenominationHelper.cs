/*
 * Reads denomination data from a spin response: the last denomination, plus a dictionary mapping
 * integer keys to tables of integer rows. It also exposes an integer for the undefined
 * denomination.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Common.Denomination
{
    public interface IDenominationHelper
    {
        int UndefinedDenomination { get; }
        int GetLastDenomination(SpinResponse result);
        Dictionary<int, List<List<int>>> GetDenominationPaytables(SpinResponse response);
    }
}
