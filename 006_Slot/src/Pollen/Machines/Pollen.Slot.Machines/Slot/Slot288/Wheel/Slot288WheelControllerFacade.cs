/*
 * Connects the generic wheel machinery to this slot's config. It builds one sector per config
 * entry, uses the default state set built from the config, and detects sectors for a rightward
 * spin. It also steers a spin to the sector that holds a given jackpot and multiplier.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.SectorContent;
using TelmeRia.Slot.Wheel.WheelStates.Builder;
using Monosyne;
using Monosyne.Models;

namespace TelmeRia.Slot.Slot.Slot288.Wheel;

public class Slot288WheelControllerFacade : WheelControllerFacadeBase
{
    private const int DefaultSectorCount = 1;
    private readonly Slot288WheelConfig _wheelConfig;

    public Slot288WheelControllerFacade(IFramePulse framePulse,
        Slot288WheelConfig wheelConfig,
        IWheelSectorChangedSoundHandler sectorChangedSoundHandler,
        int startSectorIndex = 0
    ) : base(framePulse, sectorChangedSoundHandler, startSectorIndex)
    {
        _wheelConfig = wheelConfig;
    }

    public TransformModel WheelTransformModel { get; set; }

    public void Start(int jackpotId, int multiplierId)
    {
        // Finds the config entry with both ids, then the built sector whose content type equals
        // that entry's SectorIndex. First throws if either lookup finds nothing. For example, ids
        // 1 and 2 give SectorIndex 5.
        base.Start(Sectors.First(i =>
            i.Content.ContentType == _wheelConfig.JackpotWheelSectors.First(s => s.JackpotId == jackpotId && s.MultiplierId == multiplierId)
                .SectorIndex
        ));
    }

    protected override TransformModel GetWheelTransform() => WheelTransformModel;
    
    protected override IReadOnlyList<IWheelSector> CreateSectors()
    {
        RightCellWheelSectorBuilder builder = new RightCellWheelSectorBuilder();
        
        // Each sector's content is created from its SectorIndex with 0 as the second argument;
        // ToDictionary throws on a repeated SectorIndex.
        var rr = _wheelConfig.JackpotWheelSectors.ToDictionary(i => i.SectorIndex,
            j => new WheelSectorContent(j.SectorIndex, 0));
        foreach (var it in _wheelConfig.JackpotWheelSectors)
            builder.AddSector(DefaultSectorCount, rr[it.SectorIndex]);
        return builder.Build();
    }

    protected override IReadOnlyList<IWheelState> CreateStates()
    {
        return new DefaultWheelStateBuilder<Slot288WheelConfig>().Build(_wheelConfig);
    }

    protected override ISectorDetector CreateSectorDetector()
    {
        return new RightDirectionSectorDetector();
    }
}
