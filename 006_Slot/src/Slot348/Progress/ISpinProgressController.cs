/*
 * Declares the spin progress controller: enabling it, refreshing its model, updating its state
 * asynchronously with optional icon removal, and setting the bet state from a value.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.Progress;

public interface ISpinProgressController
{
    void SetEnabled(bool value);

    void UpdateModel();
    
    Task UpdateStateAsync(CancellationToken token, bool removeIcons = false);
    Task SetBetStateAsync(double betManagerFeatureValue, CancellationToken currentStageStageCancellationToken);
}
