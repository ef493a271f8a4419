/*
 * Replaces the displayed icons on reels that have movable-icon positions. It reads the current
 * spin response to find which icons sit on each such reel. Row 0 on those reels is redrawn with a
 * substitute icon and every other row with an empty icon, and each cell is recorded with the
 * overlapping-icons controller. Marked substitute entities are then removed from the first reel
 * engine.
 */
using System;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using ReelsEngine.Components;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Core.BaseGame;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Компонент, который меняет иконки
    /// </summary>
    public class Slot309IconsSubstituter
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IIconMovementController _movementController;

        private readonly Slot283SubstituteConfig _substituteConfig;

        private readonly ReelEngineOverlappingIconsController _controller;

        private readonly Lazy<ReelEngine> _reelEngine;

        public Slot309IconsSubstituter(IMultiReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider, IIconMovementController movementController, Slot283SubstituteConfig substituteConfig, ReelEngineOverlappingIconsController controller)
        {
            _responseProvider = responseProvider;
            _movementController = movementController;
            _substituteConfig = substituteConfig;
            _controller = controller;

            // The engine is resolved on first use, so the multi-engine's engine list need only be
            // filled by the first substitution.
            _reelEngine = new Lazy<ReelEngine>(() => reelEngine.ReelEngines.First());
        }

        /// <summary>
        /// Производит замену иконок
        /// </summary>
        public void SubstituteIcons()
        {
            // The drawable-index component slot is looked up once and reused for every entity
            // changed below.
            var drawableIndex = _reelEngine.Value.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            // Takes only the X coordinate of each existing position, so X is used as a reel
            // number.
            _movementController.ExistingPositions.Select(i => i.X).ToList().ForEach(i =>
            {
                SubstituteIconsOnReel(i, drawableIndex);
            });

            // Removal happens after all reels are processed, so entities with the substitute
            // marker are cleared once per call.
            _reelEngine.Value.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }

        private void SubstituteIconsOnReel(int reel, Index drawableIndex)
        {
            var reelView = _responseProvider.Current.ViewReels[reel];
            // FindIcons works on the response's view for this reel, and the Where keeps only icons
            // whose Reel equals the reel being processed.
            var icons = _responseProvider.Current.FindIcons(reelView).Where(i => i.Reel == reel).ToList();

            foreach (var icon in icons)
            {
                var entityIcon = _reelEngine.Value.GetForceStopedEntity(icon.Reel, icon.Line);

                var facade = icon.Line == 0 ? _substituteConfig.SubstituteIcons.First() : _substituteConfig.EmptyIcons.First();

                entityIcon.Set(drawableIndex, facade);
                _controller.Add(new IconIndex(icon.Reel, icon.Line, _substituteConfig.EmptyIcons.First(), true));
            }
        }
    }
}
