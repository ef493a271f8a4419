/*
 * Creates one watermark UI control asynchronously and hands that same node out for every watermark
 * request. InitializeAsync must finish before GetWatermarkState is useful, since the field stays
 * null until then.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.Slot.Slot270;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot275.Watermark;

public class Slot275WatermarkStateProvider : IWatermarkStateProvider<Slot270WaterItem>, IWatermarkInitializer
{
    private readonly ISlotUiControlFactory _controlFactory;
    private Slot275WatermarkUiControl _watermarkUi;

    public Slot275WatermarkStateProvider(ISlotUiControlFactory controlFactory)
    {
        _controlFactory = controlFactory;
    }

    public AbstractNode GetWatermarkState(Slot270WaterItem info)
    {
        // The info argument is ignored; all callers share one control instance.
        return _watermarkUi;
    }

    public async Task InitializeAsync(CancellationToken token)
    {
        _watermarkUi = await _controlFactory.CreateAndInitializeAsync<Slot275WatermarkUiControl>(token);
    }

    public void Dispose()
    {
        // Null-conditional so disposing before initialization does nothing.
        _watermarkUi?.Dispose();
    }
}
