/*
 * Creates a jackpot icon control for a cell and places it on the reel grid. The async and instant
 * variants differ only in how the control is created. Both then share ConfigureIcon, which
 * positions the icon, registers it with the jackpot icon holder and sets its visual state from the
 * jackpot id.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Icon;
using Monosyne;
using Slots.Common.API.Model.Machine.Jackpot;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;

public class Slot290JackpotIconProcessor : ISlot290JackpotIconProcessor
{
    private readonly Slot290JackpotFeatureConfig _jackpotConfig;
    private readonly Slot290JackpotIconsHolder _jackpotIconsHolder;
    private readonly ISlotUiControlFactory _controlFactory;
    private readonly IReelEngine _reelEngine;

    public Slot290JackpotIconProcessor(Slot290JackpotFeatureConfig jackpotConfig, Slot290JackpotIconsHolder jackpotIconsHolder, ISlotUiControlFactory controlFactory, IReelEngine reelEngine)
    {
        _jackpotConfig = jackpotConfig;
        _jackpotIconsHolder = jackpotIconsHolder;
        _controlFactory = controlFactory;
        _reelEngine = reelEngine;
    }

    public async Task ProcessIconAsync(Point position, JackpotOnGameFieldMessage jackpot, CancellationToken token)
    {
        var icon = await _controlFactory.CreateAndInitializeAsync<Slot290JackpotIconUiControl>(token);

        ConfigureIcon(position, jackpot, icon);
    }

    public void ProcessIcon(Point position, JackpotOnGameFieldMessage jackpot)
    {
        var icon = _controlFactory.CreateAndInitialize<Slot290JackpotIconUiControl>();

        ConfigureIcon(position, jackpot, icon);
    }

    private void ConfigureIcon(Point position, JackpotOnGameFieldMessage jackpot, Slot290JackpotIconUiControl icon)
    {
        // The icon is placed at the cell index times the symbol size: with a symbol size of 200 by
        // 180, cell (2, 1) lands at (400, 180).
        var symbolSize = _reelEngine.ReelConfig.SymbolSize;
        var jpIconState = _jackpotConfig.JackpotIdStateMapping[jackpot.Id];
        icon.TransformModel.Position = new Vector2D(symbolSize.X * position.X,
            symbolSize.Y * position.Y);
        // The holder replaces any icon already registered at this cell, so processing the same
        // position again leaves a single icon there.
        _jackpotIconsHolder.AddIcon(position, icon);
        icon.SetState(jpIconState);
    }
}
