/*
 * Handles one feature named by its Type string and processes its data either asynchronously or
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers
{
    public interface ISlot290FeatureController
    {
        string Type { get; }
        Task ProcessAsync(Slot290IconFeatureDto data, CancellationToken token);
        void Process(Slot290IconFeatureDto data);
    }
}
