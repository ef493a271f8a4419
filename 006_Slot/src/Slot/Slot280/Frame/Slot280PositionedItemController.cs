/*
 * Reads the current spin response, asks the calculator which positioned items that response
 * implies, and hands those items to the processor. ShowAsync returns the processor's task, so
 * awaiting it waits for all frames to be created.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.Frame;

public class Slot280PositionedItemController
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ISlot280PositionedItemCalculator _positionedItemCalculator;
    private readonly ISlot280PositionedItemProcessor _positionedItemsProcessor;
    
    public Slot280PositionedItemController(IResponseProvider<SpinResponse> responseProvider,
        ISlot280PositionedItemCalculator positionedItemCalculator,
        ISlot280PositionedItemProcessor positionedItemsProcessor)
    {
        _responseProvider = responseProvider;
        _positionedItemCalculator = positionedItemCalculator;
        _positionedItemsProcessor = positionedItemsProcessor;
    }
    
    public Task ShowAsync(CancellationToken token)
    {
        // Current is read at call time, so the items reflect whichever response the provider holds
        // when ShowAsync runs.
        var response = _responseProvider.Current;
        var slotIconInfos = _positionedItemCalculator.GetPositionedItemsInfo(response);
        return _positionedItemsProcessor.ProcessItemsAsync(slotIconInfos, token);
    }
}
