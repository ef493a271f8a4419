/*
 * Turns a feature trigger icon into a sticky icon at its grid cell. The async path creates the
 * sticky control and places it at the cell index times the symbol size. It then removes the
 * feature icon from the feature holder, registers the sticky icon and awaits the feature's
 * animation. The instant path places and registers the control, leaves the feature icon holder
 * untouched, and sets the feature's state directly without animating.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon;

public class Slot290FeatureIconStickyProcessor : ISlot290FeatureIconProcessor
{
    private readonly IReelEngine _reelEngine;
    private readonly ISlotUiControlFactory _controlFactory;
    private readonly Slot290FeatureIconHolder _featureIconHolder;
    private readonly Slot290StickyIconsHolder _iconsHolder;

    public Slot290FeatureIconStickyProcessor(IReelEngine reelEngine, ISlotUiControlFactory controlFactory,
        Slot290FeatureIconHolder featureIconHolder, Slot290StickyIconsHolder iconsHolder)
    {
        _reelEngine = reelEngine;
        _controlFactory = controlFactory;
        _featureIconHolder = featureIconHolder;
        _iconsHolder = iconsHolder;
    }

    public async Task ProcessFeatureIconAsync(Slot290IconFeatureDto data, CancellationToken token)
    {
        var icon =
            await _controlFactory.CreateAndInitializeAsync<Slot290FeatureStickyIconUiControl>(token);

        var symbolSize = _reelEngine.ReelConfig.SymbolSize;
        // The check comes after the awaited creation, so a cancelled run leaves no icon placed or
        // registered.
        token.ThrowIfCancellationRequested();
        if (icon != null)
        {
            // Example: a symbol size of 200 by 180 and cell (3, 2) give the position (600, 360).
            icon.TransformModel.Position = new Vector2D(symbolSize.X * data.IconPosition.X,
                symbolSize.Y * data.IconPosition.Y);
            _featureIconHolder.RemoveIcon(data.IconPosition);
            _iconsHolder.AddIcon(icon, data.IconPosition, new Size(1, 1));

            // The method returns only after the feature animation event has completed.
            await icon.AnimationForFeatureAsync(data.FeatureType, token);
        }
    }

    public void ProcessFeatureIcon(Slot290IconFeatureDto data)
    {
        var icon =
            _controlFactory.CreateAndInitialize<Slot290FeatureStickyIconUiControl>();

        var symbolSize = _reelEngine.ReelConfig.SymbolSize;
        icon.TransformModel.Position = new Vector2D(symbolSize.X * data.IconPosition.X,
            symbolSize.Y * data.IconPosition.Y);
        _iconsHolder.AddIcon(icon, data.IconPosition, new Size(1, 1));
        icon.SetFeatureType(data.FeatureType);
    }
}
