/*
 * Creates a reel anticipator for an anticipation result. A result with no configured icon gets a
 * null anticipator. Any other result gets a UI control placed over its reel plus a sound effect,
 * combined into one composite.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot409.Features.Anticipation;

public class Slot409AnticipatorFactory : IReelAnticipatorFactory
{
    private readonly IList<int> _anticipationIconIds;

    private readonly ISlotUiControlFactory _controlFactory;
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly Lazy<ContainerNode> _anticipationContainer;
    private readonly Lazy<SoundPlayerNode> _specialSoundContainer;

    public Slot409AnticipatorFactory(ISlotSceneProvider sceneProvider,
        IList<int> anticipationIconIds,
        ISlotUiControlFactory controlFactory,
        IMultiReelEngine multiReelEngine)
    {
        _anticipationIconIds = anticipationIconIds;
        _controlFactory = controlFactory;
        _multiReelEngine = multiReelEngine;

        // Both scene lookups are lazy, so the nodes are found at the first anticipation instead of
        // at construction and are then reused.
        _anticipationContainer = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("anticipators_bg_0"));

        _specialSoundContainer =
            new Lazy<SoundPlayerNode>(() => TelmeRia.Core.Sounds.SoundExtensions.ExtractSound(sceneProvider.SoundScene.FindById<ControlNode>("anticipationStart")));
    }

    public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var anticipators = new List<IReelAnticipator>();

        // When the configured ids and the anticipated icons have no overlap, the method returns
        // early and creates no UI.
        if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
        {
            return new NullReelAnticipator();
        }

        var anticipationUiControl =
            await _controlFactory.CreateAndInitializeAsync<Slot409AnticipatorUiControl>(token)
                .WithCancellation(token);

        // The X offset is the active engine's symbol width times the reel index; for example,
        // width 200 on reel 3 gives x 600. Y is always 0.
        anticipationUiControl.TransformModel.Position = new Vector2D(_multiReelEngine.ReelEngines[_multiReelEngine.GetActiveEngineIndex()].ReelConfig.SymbolSize.X * result.ReelIndex, 0);

        _anticipationContainer.Value.AddChild(anticipationUiControl);
        // The dispose anticipator receives the container together with the control that was just
        // added to it.
        anticipators.Add(new DisposeReelAnticipator<Slot409AnticipatorUiControl>(_anticipationContainer.Value, anticipationUiControl));
        // Both sub-anticipators go into the composite in this order.
        anticipators.Add(new AccelerateSoundReelAnticipator(_specialSoundContainer.Value));

        return new CompositeReelAnticipator(anticipators);
    }
}
