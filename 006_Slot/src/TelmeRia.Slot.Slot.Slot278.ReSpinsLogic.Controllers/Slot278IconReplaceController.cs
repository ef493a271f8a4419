/*
 * Rewrites icons on the reel engines to set up and tear down the respin field from the base-game
 * spin response. Scatter cells whose icon id is at least the empty scatter id keep that id. Every
 * other cell becomes the respin empty icon. Each change goes through SubstituteIcon, one cell at a
 * time, and a batch is finalized by RemoveSubstitutedIcons. ChangeSingleIcon leaves its
 * substitution pending until ClearIconsAfterReplaces is called. Base-game reels before ReelOffset
 * have no respin column, and reel i maps to respin column i - ReelOffset.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using ReelsEngine.Components;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    public class Slot278IconReplaceController
    {
        private readonly SizeDto _slotSize;
        private readonly ISlot278Config _config;
        private readonly int _emptyScatterIcon;
        private readonly IMultiReelEngine _slotEngines;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly ReplaceableIconFactory _factory;

        /// <summary>
        /// Count of leading base-game reels left out of the respin grid. It is subtracted from reel
        /// indexes when mapping into that grid.
        /// </summary>
        private int ReelOffset => _config.RespinConfig.ReelOffset; 

        public Slot278IconReplaceController(IResponseProvider<SpinResponse> response, 
            IMultiReelEngine slotEngines, ISlot278Config config)
        {
            _config = config;
            _response = response;
            _slotEngines = slotEngines;
            // The regular size bounds the loops below, while the respin width is used in the
            // respin position arithmetic.
            _slotSize = config.RegularSlotSize;
            _emptyScatterIcon = config.EmptyScatterIconId;
            _factory = new ReplaceableIconFactory(config.ReSpinSlotSize.Width);
        }

        public void ChangeSingleIcon(int position)
        {
            // Reverse lookup in the map: finds the base-game position whose respin position equals
            // the argument. First throws if no entry maps there.
            var baseGamePosition = _config.RespinConfig.RespinPositionMap.First(x => x.Value == position).Key;
            var iconId = _response.Current.ViewReels.GetIndex(baseGamePosition).DrawableIndex;
            // Any icon other than the yellow house becomes the white house, so only two outcomes
            // exist.
            var icehouseId = _config.RespinConfig.YellowSnowHouseId == iconId 
                ? _config.RespinConfig.YellowSnowHouseId : _config.RespinConfig.WhiteSnowHouseId;
            var replaceIcon = _factory.Create(position, icehouseId);

            SubstituteIcon(replaceIcon, _config.RespinEngineIndex);
        }

        public void ClearIconsAfterReplaces()
        {
            RemoveSubstitutedIcons(_config.RespinEngineIndex);
        }

        /// <summary>
        /// Fills every cell of the given engine with a random icon and then finalizes the batch.
        /// Unlike the other methods, it uses raw reel and line indexes with no offset.
        /// </summary>
        public void RandomizeSlotIcons(int engineId = 0)
        {
            for (int i = 0; i < _slotSize.Width; i++)
            {
                for (int j = 0; j < _slotSize.Height; j++)
                {
                    var replacement = new ReplaceableIcon(i, j, RandomIconHelper.GetRandomIcon(2, 12), _slotSize.Width);
                    SubstituteIcon(replacement, engineId);
                }
            }

            RemoveSubstitutedIcons(engineId);
        }

        public void ClearRespinField()
        {
            // Sets every respin cell to icon id 0. The loop walks base-game reels from ReelOffset,
            // so the respin column is i - ReelOffset.
            for (int i = ReelOffset; i < _slotSize.Width; i++)
            {
                for (int j = 0; j < _slotSize.Height; j++)
                {
                    var replacement = _factory.Create(i - ReelOffset, j, 0);
                    SubstituteIcon(replacement, _config.RespinEngineIndex);
                }
            }

            RemoveSubstitutedIcons(_config.RespinEngineIndex);
        }

        /// <summary>
        /// Collects the scatter icons in the offset reels, each with a respin source and
        /// destination. Cells without a qualifying scatter give no entry.
        /// </summary>
        public IList<Slot278FallenIcon> GetIconsForMovingFromBaseGame()
        {
            var result = new List<Slot278FallenIcon>();
            for (int reel = ReelOffset; reel < _slotSize.Width; reel++)
            {
                for (int line = 0; line < _slotSize.Height; line++)
                {
                    var reversLine = line + _slotSize.Width - 1 - reel;
                    var destination = GetRespinPosition(line, reel);
                    var source = GetRespinPosition(reversLine, reel);
                    var iconId = _response.Current.ViewReels[reel][line];
                    var position = _response.Current.ViewReels.GetPosition(reel, line);
                    // The win line with index 0 is read as the scatter win. If it is absent, no
                    // cell qualifies and the list stays empty.
                    var scatter = _response.Current.WinLines.FirstOrDefault(x => x.LineIndex == 0);
                    var hasScatter = scatter?.IconsIndexes.Contains(position) ?? false;
                    // Same mapping as in MoveIconsFromBaseGame. Ids that collapse to the empty
                    // icon are then dropped by the check below.
                    iconId = hasScatter && iconId >= _emptyScatterIcon ? iconId : _config.RespinConfig.EmptyIconId;
                    if (hasScatter && iconId != _config.RespinConfig.EmptyIconId)
                        result.Add(new Slot278FallenIcon(iconId, source, destination));
                }
            }

            return result;
        }

        private int GetRespinPosition(int line, int reel)
        {
            return line * _config.ReSpinSlotSize.Width + reel - ReelOffset;
        }

        /// <summary>
        /// Writes the mapped base-game icons into the respin engine at their destination lines,
        /// which are the cells the falling animation ends on.
        /// </summary>
        public void MoveIconsFromBaseGame()
        {
            for (int i = ReelOffset; i < _slotSize.Width; i++)
            {
                for (int j = 0; j < _slotSize.Height; j++)
                {
                    var iconId = _response.Current.ViewReels[i][j];
                    var position = _response.Current.ViewReels.GetPosition(i, j);
                    var scatters = _response.Current.WinLines.FirstOrDefault(x => x.LineIndex == 0)?.IconsIndexes;
                    var hasScatter = scatters?.Contains(position) ?? false;
                    iconId = hasScatter && iconId >= _emptyScatterIcon ? iconId : _config.RespinConfig.EmptyIconId;
                    var replacement = _factory.Create(i - ReelOffset, j, iconId);

                    SubstituteIcon(replacement, _config.RespinEngineIndex);
                }
            }

            RemoveSubstitutedIcons(_config.RespinEngineIndex);
        }

        /// <summary>
        /// Substitutes the stopped icon in the engine and also writes the new id into the entity's
        /// DrawableIndex component. If the entity is null, only the engine substitution happens.
        /// </summary>
        private void SubstituteIcon(ReplaceableIcon substitutedIcon, int engineId = 0)
        {
            var engine = _slotEngines.ReelEngines[engineId];
            var entity = engine.GetStopedEntity(substitutedIcon.ReelId, substitutedIcon.LineId);
            var oldIconIndex = engine.GetStopedIconIndex(substitutedIcon.ReelId, substitutedIcon.LineId);
            engine.SubstituteEntity(substitutedIcon.ReelId, substitutedIcon.LineId, oldIconIndex, substitutedIcon.IconId);
            var replaceIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            entity?.Set(replaceIndex, substitutedIcon.IconId);
        }

        private void RemoveSubstitutedIcons(int engineId = 0)
        {
            var engine = _slotEngines.ReelEngines[engineId];
            // Animations are stopped before the marked entities are removed.
            engine.StopAllAnimations();
            //Для отключения иконок, как заменённых, чтобы оне не выводились
            engine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }
    }
}
