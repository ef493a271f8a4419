/*
 * Declares a contract for handling a Slot290IconFeatureDto, in an asynchronous cancellable form
 * and a synchronous form.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon
{
    public interface ISlot290FeatureIconProcessor
    {
        Task ProcessFeatureIconAsync(Slot290IconFeatureDto data, CancellationToken token);
        void ProcessFeatureIcon(Slot290IconFeatureDto data);
    }
}
