using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot231.DataProvider
{
    /// <summary>
    /// The current and the previous spin response of Slot231, read into <see cref="Slot231Response"/>.
    /// </summary>
    public interface ISlot231ResponseProvider : IResponseProvider<Slot231Response>
    {
    }
}
