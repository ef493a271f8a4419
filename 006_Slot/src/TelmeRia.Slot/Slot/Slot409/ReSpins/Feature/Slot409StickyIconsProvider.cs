/*
 * Answers which sticky icons on the re-spin grid match a given kind: all icons, scatters, chests
 * of each colour, or only the chests the current spin response reports as newly collected. Every
 * query runs through one shared Slot409StickyQueryBuilder: InitializeIcons loads the icons fresh
 * from the sticky icon controller, filters narrow by position, tag and grid side, OrderByPosition
 * sorts, and Build copies the result into a list. A "new" chest is an icon whose position appears
 * in ChestRewards.CollectedChestsOnSpin for that chest type and whose tag is that chest's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Feature
{
    public class Slot409StickyIconsProvider
    {
        private readonly Slot409StickyQueryBuilder _queryBuilder;
        private readonly Slot409StickyIconsNameConvention _iconsNameConvention;
        private readonly IStickyIconController _stickyIconsController;
        private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;

        private IEnumerable<Slot409StickyIconUiControl> Icons =>
            _stickyIconsController.GetIcons<Slot409StickyIconUiControl>();

        public Slot409StickyIconsProvider(
            Slot409StickyQueryBuilder queryBuilder,
            Slot409StickyIconsNameConvention iconsNameConvention,
            IStickyIconController stickyIconsController,
            IResponseProvider<Slot409MaasSpinModel> spinModel)
        {
            _queryBuilder = queryBuilder;
            _iconsNameConvention = iconsNameConvention;
            _stickyIconsController = stickyIconsController;
            _spinModel = spinModel;
        }

        /// <summary>
        /// slotSide must be a key of the builder's table ("GRID_0", "GRID_1" or "Regular"); the
        /// default "Regular" keeps icons from both grids. This query alone is not sorted, so items
        /// keep the controller's order.
        /// </summary>
        public IList<Slot409StickyIconUiControl> GetAllIcons(string slotSide = "Regular") => _queryBuilder
            .InitializeIcons(Icons)
            .FilterBySlotSide(slotSide)
            .Build();

        /// <summary>
        /// An icon must stand on a position the response lists as a new black chest and also carry
        /// the BlackChest tag, so an icon of another kind at that position is left out.
        /// </summary>
        public IList<Slot409StickyIconUiControl> GetNewBlackChests(string slotSide = "Regular") => _queryBuilder
            .InitializeIcons(Icons)
            .FilterByPositions(GetNewChestsPosition(Slot409ChestType.Black).ToArray())
            .FilterByTags(_iconsNameConvention.BlackChest)
            .FilterBySlotSide(slotSide)
            .OrderByPosition()
            .Build();

        public IList<Slot409StickyIconUiControl> GetNewBrownChests(string slotSide = "Regular") => _queryBuilder
            .InitializeIcons(Icons)
            .FilterByPositions(GetNewChestsPosition(Slot409ChestType.Brown).ToArray())
            .FilterByTags(_iconsNameConvention.BrownChest)
            .FilterBySlotSide(slotSide)
            .OrderByPosition()
            .Build();

        public IList<Slot409StickyIconUiControl> GetScatters(string slotSide = "Regular") => _queryBuilder
            .InitializeIcons(Icons)
            .FilterByTags(_iconsNameConvention.ScatterGreen, _iconsNameConvention.ScatterBlue,
                _iconsNameConvention.ScatterWhite)
            .FilterBySlotSide(slotSide)
            .OrderByPosition()
            .Build();

        public IList<Slot409StickyIconUiControl> GetNewWhiteChests(string slotSide = "Regular") => _queryBuilder
            .InitializeIcons(Icons)
            .FilterByPositions(GetNewChestsPosition(Slot409ChestType.White).ToArray())
            .FilterByTags(_iconsNameConvention.WhiteChest)
            .FilterBySlotSide(slotSide)
            .OrderByPosition()
            .Build();

        public IList<Slot409StickyIconUiControl> GetBrownBlackChestsAndScatters(string slotSide = "Regular") =>
            _queryBuilder
                .InitializeIcons(Icons)
                .FilterByTags(_iconsNameConvention.ScatterGreen, _iconsNameConvention.ScatterBlue,
                    _iconsNameConvention.ScatterWhite, _iconsNameConvention.BrownChest,
                    _iconsNameConvention.BlackChest)
                .FilterBySlotSide(slotSide)
                .OrderByPosition()
                .Build();

        public IList<Slot409StickyIconUiControl> GetAllChestsAndScatters(string slotSide = "Regular") => _queryBuilder
            .InitializeIcons(Icons)
            .FilterByTags(_iconsNameConvention.ScatterGreen, _iconsNameConvention.ScatterBlue,
                _iconsNameConvention.ScatterWhite, _iconsNameConvention.BrownChest,
                _iconsNameConvention.WhiteChest, _iconsNameConvention.BlackChest)
            .FilterBySlotSide(slotSide)
            .OrderByPosition()
            .Build();

        /// <summary>
        /// Union merges the brown and black positions without duplicates before they fill the
        /// position set.
        /// </summary>
        public IList<Slot409StickyIconUiControl> GetNewBrownAndBlackChests(string slotSide = "Regular") => _queryBuilder
            .InitializeIcons(Icons)
            .FilterByPositions(GetNewChestsPosition(Slot409ChestType.Brown)
                .Union(GetNewChestsPosition(Slot409ChestType.Black)).ToArray())
            .FilterByTags(_iconsNameConvention.BrownChest, _iconsNameConvention.BlackChest)
            .FilterBySlotSide(slotSide)
            .OrderByPosition()
            .Build();

        public IList<Slot409StickyIconUiControl> GetNewChests(string slotSide = "Regular") => _queryBuilder
            .InitializeIcons(Icons)
            .FilterByPositions(GetNewChestsPosition(Slot409ChestType.Brown)
                .Union(GetNewChestsPosition(Slot409ChestType.Black))
                .Union(GetNewChestsPosition(Slot409ChestType.White)).ToArray())
            .FilterByTags(_iconsNameConvention.BrownChest, _iconsNameConvention.BlackChest,
                _iconsNameConvention.WhiteChest)
            .FilterBySlotSide(slotSide)
            .OrderByPosition()
            .Build();

        /// <summary>
        /// ToList reads the response once per call, so each query uses the response current when it
        /// runs.
        /// </summary>
        private IEnumerable<IconIndex> GetNewChestsPosition(Slot409ChestType chestType) => _spinModel.Current
            .ChestRewards.CollectedChestsOnSpin
            .Where(c => c.Type == chestType)
            .Select(c => c.Position)
            .ToList();
    }

    /// <summary>
    /// Builds a sticky-icon query step by step; each filter wraps the previous one, so all must
    /// hold, and nothing is evaluated until Build.
    /// </summary>
    public class Slot409StickyQueryBuilder
    {
        /// <summary>
        /// Replaced by every InitializeIcons, so one builder carries one query at a time: each
        /// chain must start with InitializeIcons and reach Build before another chain starts.
        /// </summary>
        private IEnumerable<Slot409StickyIconUiControl> _query;

        private IDictionary<string, Func<Slot409StickyIconUiControl, bool>> _predicateBySlotSide;

        public Slot409StickyQueryBuilder(Slot409ParamsConfig paramsConfig)
        {
            // Grids split by reel index: with a ReelCount of 5, reels 0 to 4 belong to GRID_0 and
            // reel 5 onward to GRID_1.
            _predicateBySlotSide = new Dictionary<string, Func<Slot409StickyIconUiControl, bool>>
            {
                {"GRID_0", icon => icon.IconIndex.Reel < paramsConfig.ReelCount},
                {"GRID_1", icon => icon.IconIndex.Reel >= paramsConfig.ReelCount},
                {"Regular", icon => true}
            };
        }

        public Slot409StickyQueryBuilder InitializeIcons(IEnumerable<Slot409StickyIconUiControl> items)
        {
            _query = items;
            return this;
        }

        /// <summary>
        /// An icon passes when its Id equals any given tag; with no tags, no icon passes.
        /// </summary>
        public Slot409StickyQueryBuilder FilterByTags(params string[] tags)
        {
            var tagsHashSet = new HashSet<string>(tags);
            _query = _query.Where(icon => tagsHashSet.Contains(icon.Id));
            return this;
        }

        /// <summary>
        /// Matching uses IconIndex equality as the HashSet applies it; an empty array lets no icon
        /// pass.
        /// </summary>
        public Slot409StickyQueryBuilder FilterByPositions(params IconIndex[] positions)
        {
            var positionsHashSet = new HashSet<IconIndex>(positions);
            _query = _query.Where(icon => positionsHashSet.Contains(icon.IconIndex));
            return this;
        }

        /// <summary>
        /// A slotSide missing from the table throws KeyNotFoundException here, at chain time.
        /// </summary>
        public Slot409StickyQueryBuilder FilterBySlotSide(string slotSide)
        {
            _query = _query.Where(_predicateBySlotSide[slotSide]);
            return this;
        }

        public Slot409StickyQueryBuilder OrderByPosition()
        {
            _query = _query.OrderBy(i => i.IconIndex.Line).ThenBy(i => i.IconIndex.Reel);
            return this;
        }

        /// <summary>
        /// ToList runs the deferred filters now, before the next InitializeIcons replaces _query.
        /// </summary>
        public IList<Slot409StickyIconUiControl> Build() => _query.ToList();
    }
}
