/*
 * Plays the extra-spins effect for one icon on the reels of the current mode. An overlay control
 * animates over the icon, the reel entity is swapped to the configured substitute, and the
 * free-spins counter grows by the configured award. The layout condition picks both the overlay
 * holder and the scale: 4x5 layouts use the 4x5 holder at full size, and all others use the 6x5
 * holder at the configured scale.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Components;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using static TelmeRia.Shared.Utils;
using static TelmeRia.Shared.Slot.ReelEngineInfra.ReelEngineExtensions;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286ExtraController
    {
        private readonly ICondition _condition4X5Types;
        private readonly Slot286ExtraConfig _extraConfig;
        private readonly Slot286FreeSpinsCounterController _freeSpinsCounterController;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotSwitcher _slotSwitcher;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Lazy<ContainerNode> _stickyIconNode4X5;
        private readonly Lazy<ContainerNode> _stickyIconNode6X5;

        public Slot286ExtraController(
            IConditionProvider conditionProvider,
            ISlotSceneProvider slotSceneProvider,
            IMultiReelEngine multiReelEngine,
            ISlotSwitcher slotSwitcher,
            ISlotUiControlFactory slotUiControlFactory,
            Slot286ExtraConfig extraConfig,
            Slot286FreeSpinsCounterController freeSpinsCounterController
        )
        {
            _multiReelEngine = multiReelEngine;
            _slotSwitcher = slotSwitcher;
            _slotUiControlFactory = slotUiControlFactory;
            _extraConfig = extraConfig;
            _freeSpinsCounterController = freeSpinsCounterController;
            _condition4X5Types = conditionProvider.GetCondition<ICondition>("IsOneOf4x5Types");

            // Holder nodes are looked up on first use and then cached by Lazy. The id resolves to
            // "fly_holder_4x5" here and "fly_holder_6x5" below.
            _stickyIconNode4X5 = new Lazy<ContainerNode>(
                () => slotSceneProvider.SlotScene.FindById<ContainerNode>($"fly_{"holder_4x5"}"));

            _stickyIconNode6X5 = new Lazy<ContainerNode>(
                () => slotSceneProvider.SlotScene.FindById<ContainerNode>($"fly_{"holder_6x5"}"));
        }

        /// <summary>
        /// Evaluated again on every access, so the engine follows the switcher's current mode.
        /// </summary>
        private ReelEngine CurrentReelEngine => _multiReelEngine.ReelEngines[_slotSwitcher.CurrentMode];

        private Index DrawableIndex => CurrentReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

        public async Task SubstituteIconAsync(IconIndex icon, CancellationToken token)
        {
            // With the default config, drawable 20 gives index 1, substitute 50 and 2 extra spins.
            // A drawable missing from AdditionalIcons gives -1, and the default List indexer then
            // throws.
            var index = _extraConfig!.AdditionalIcons.IndexOf(icon.DrawableIndex);
            var iconForSub = _extraConfig.FreeSpinsIcons[index];
            var holder = GetBaseHolder();
            var scale = GetScaleFactor();
            var transformIcon = await _slotUiControlFactory.CreateAndInitializeAsync<Slot286FreeSpinsUiControl>(
                token,
                icon.DrawableIndex);
            transformIcon.ThrowCanceledIfNull();
            // The reel position is scaled like the icon; for example, (300, 200) at scale 0.6
            // lands at (180, 120).
            transformIcon.SetPosition(CurrentReelEngine.GetIconPositionOnReels(icon.Reel, icon.Line) * scale);
            transformIcon.Node.TransformModel.Scale = scale;
            holder.AddChild(transformIcon.Node);
            var entity = CurrentReelEngine.GetForceStopedEntity(icon.Reel, icon.Line);
            // The entity's drawable index is set to 0 while the overlay plays; a null entity is
            // skipped.
            entity?.Set(DrawableIndex, 0);
            try
            {
                await transformIcon.AnimAsync(icon.DrawableIndex, token).WithCancellation(token);
            }
            finally
            {
                // This runs in finally, so the substitute is set and the overlay removed even when
                // the animation is cancelled or throws.
                entity?.Set(DrawableIndex, iconForSub);
                holder.RemoveChild(transformIcon.Node, ComponentRemoveMode.Unmapped);
            }
            // Reached only after the animation completes, so a cancelled animation adds no spins.
            await _freeSpinsCounterController.AddCurrentFreeSpinsAsync(_extraConfig.AdditionalFreeSpins[index], token)
                .WithCancellation(token);
        }

        private ContainerNode GetBaseHolder()
        {
            return _condition4X5Types.IsSatisfied()
                ? _stickyIconNode4X5.Value
                : _stickyIconNode6X5.Value;
        }

        private Vector2D GetScaleFactor()
        {
            return _condition4X5Types.IsSatisfied()
                ? Vector2D.One
                : new Vector2D(_extraConfig.ScaleAdditionalIcon, _extraConfig.ScaleAdditionalIcon);
        }
    }
}
