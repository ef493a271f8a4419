/*
 * Draws slot 204's sticky icons on an overlay placed just above one reel engine's icons holder.
 * Initialize picks the engine by index, builds the overlay and applies the start-game response.
 * After that, each Run applies the current response. While respins go on, each sticky icon found
 * in a response gets a new control at its cell, and cells that already have one are left as they
 * are. When a response reports zero respins, or the machine unloads, every control is hidden and
 * forgotten. Subclasses change which icons count as sticky by overriding GetStickyIcons.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot204.Icon.Sticky
{
    /// <summary>
    /// Draws slot 204's sticky icons over its reels (above the icons that Slot204DimmedIconsComponent dims): while
    /// the respins go on, each sticky icon of the response (its sticky indexes) of the given ids gets a
    /// <typeparamref name="TControl"/> on an overlay over the engine's icons holder, at its cell; when the respins end
    /// (or the machine unloads) they are all hidden.
    /// </summary>
    internal class Slot204OverlayStickyIconComponent<TControl> : SlotComponent, IRunnerComponent
        where TControl : ISlot204StickyIconControl, new()
    {
        private readonly IList<int> _stickyIconIds;
        private readonly int _engineIndex;
        /// <summary>
        /// Holds one control per occupied cell; a cell keeps its first control until HideAll clears
        /// the whole dictionary.
        /// </summary>
        private readonly Dictionary<Point, TControl> _controls = new Dictionary<Point, TControl>();

        private IconsNode _overlay;

        protected ReelEngine Engine { get; private set; }

        public Slot204OverlayStickyIconComponent(IEnumerable<int> stickyIconIds, int engineIndex = 0)
        {
            // Enumerates the given ids once, at construction.
            _stickyIconIds = stickyIconIds.ToList();
            _engineIndex = engineIndex;
        }

        protected bool IsStickyIcon(int iconId) => _stickyIconIds.Contains(iconId);

        public override void Initialize()
        {
            base.Initialize();
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            Engine = environment.MultiReelEngines.ReelEngines[_engineIndex];

            var holderName = environment.MultiSlotParams.Params[_engineIndex].ResourceConvention.IconsHolderName;
            // The convention's holder name is a format string, filled in with this engine's index.
            var holder = MachineEnvironment.SlotScene.BfSearch<ContainerNode>(string.Format(holderName, _engineIndex));
            // The overlay is added to the holder's parent, or to the slot scene if there is none.
            // It is drawn one step above the holder at the holder's position, so icon positions
            // are measured from the holder's origin.
            _overlay = new IconsNode(MachineEnvironment.SlotScene.Game);
            ((ContainerNode)holder.Parent ?? MachineEnvironment.SlotScene).AddChild(_overlay);
            _overlay.DrawOrder = holder.DrawOrder + 1;
            _overlay.TransformModel.Position = holder.TransformModel.Position;

            // Applying the start-game response lets a game loaded mid-respins show its sticky
            // icons at once.
            Update(StartGameResponse);
        }

        public void Run(Awaiter<bool> awaiter)
        {
            Update(CurrentResponse);
        }

        private void Update(SpinResponse response)
        {
            if (response == null)
            {
                return;
            }

            // Zero respins means the respins are over, so every icon taken off the overlay.
            if (response.ReSpinCount == 0)
            {
                HideAll();
                return;
            }

            foreach (var icon in GetStickyIcons(response))
            {
                var cell = icon.AsPoint();
                if (_controls.ContainsKey(cell))
                {
                    continue;
                }

                var control = new TControl();
                // The icon's DrawableIndex serves as the icon id passed to the engine's icon
                // model.
                control.Show(_overlay, Engine.IconModel, icon.DrawableIndex, PositionInReels(icon.Reel, icon.Line));
                _controls[cell] = control;
            }
        }

        /// <summary>The icons to stick (cells of the engine, icon ids) of a respin's response.</summary>
        protected virtual IEnumerable<IconIndex> GetStickyIcons(SpinResponse response)
        {
            return response.FromStickyIndexes().Where(icon => IsStickyIcon(icon.DrawableIndex));
        }

        private Vector2D PositionInReels(int reelIndex, int lineIndex)
        {
            var symbolSize = MachineEnvironment.ReelConfig.SymbolSize;
            return new Vector2D(symbolSize.X * reelIndex, symbolSize.Y * lineIndex);
        }

        private void HideAll()
        {
            foreach (var control in _controls.Values)
            {
                control.Hide();
            }
            _controls.Clear();
        }

        public override void Unload(LoadContext context)
        {
            // Clears the overlay before the base unload, so no icon drawn here outlives the
            // machine.
            HideAll();
            base.Unload(context);
        }
    }
}
