/*
 * Spin request adding the line count and the bet id, value and multiplier fields on top of
 * ClientGameRequest.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
    [RpcObject("com.telrania.casino.videoslots.messages.requests.SpinRequest")]
    public class SpinRequest : ClientGameRequest
    {
        public int linesCount { get; set; }
        public int betId { get; set; }
        public int betMultiplierId { get; set; }
        public int betValue { get; set; }
        public int betMultiplierValue { get; set; }
    }

    /// <summary>
    /// Untagged holder for a bet multiplier id and value, mirroring the two multiplier fields of
    /// SpinRequest.
    /// </summary>
    public class MultiplierData
    {
        public int betMultiplierValue { get; set; }
        public int betMultiplierId { get; set; }

        public MultiplierData()
        {
        }
    }
}
