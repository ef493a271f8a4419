/*
 * Wild meter view with a Tag, a counter setter, and a step up that can be awaited or run
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot332.Wild.View
{
    public interface ISlot332WildMeterController
    {
        string Tag { get; }
        void SetWildCounter(int count);
        Task UpAsync(CancellationToken token);
        void Up();
    }
}
