/*
 * Declares the contract for a panel of random feature items and the scene names it looks up.
 * Initialize fills the panel, TriggerAsync turns a trigger into a holder of one feature, and
 * Release takes such a holder back. RefillAsync and ShiftAsync feed the panel new items.
 */
namespace TelmeRia.Slot.Components.RandomFeature.Panel;

using TelmeRia.Slot.Components.RandomFeature.Holder;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Constants;

using Monosyne;
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using Monosyne.Actions.Lists;
using Monosyne.Extensions;
using Monosyne.Logging;
using Monosyne.Mutable;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using Monosyne.Utils;

using ReelsEngine;

using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.SlotUi;
using Slots.Common.Utils;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Name strings for cells, items, the panel, start and end points, two sounds and trigger
/// particles; the two Pattern members are patterns, not fixed names.
/// </summary>
internal interface IRandomFeaturePanelNameConvention
{
    string CellNamePattern { get; }
    string ItemNamePattern { get; }
    string FeaturePanelName { get; }
    string StartPointName { get; }
    string EndPointName { get; }
    string MovingSoundName { get; }
    string TriggeringSoundName { get; }
    string ItemTriggerParticlesName { get; }
}

internal interface IRandomFeaturePanel<TFeatureItem>
    where TFeatureItem : IRandomFeatureItem
{
    IRandomFeatureQueue<TFeatureItem> FeatureQueue { get; }

    Task<IRandomFeatureHolder<TFeatureItem>> TriggerAsync(
        RandomFeatureTriggerInfo<TFeatureItem> info, 
        CancellationToken token);

    Task RefillAsync(IList<TFeatureItem> features, CancellationToken token);

    /// <summary>
    /// Unlike TriggerAsync and RefillAsync, this method takes no cancellation token, so a shift
    /// cannot be cancelled through this interface.
    /// </summary>
    Task ShiftAsync(IList<TFeatureItem> incomingItems);

    void Initialize(IList<TFeatureItem> features);

    void Release(IRandomFeatureHolder<TFeatureItem> holder);
}
