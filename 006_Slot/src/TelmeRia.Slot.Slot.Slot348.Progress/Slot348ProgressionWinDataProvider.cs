/*
 * Answers questions about the current spin response for the progression feature: which icon id
 * sits at a cell, which win type that id stands for, and which cells trigger re-spins. During free
 * spins or their start, cell ids are read from the view reels. Otherwise they come from
 * DYNAMIC_ICON feature values, whose flat positions are split and rebuilt with a factor of 5.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot348.Config;
using Slots.Common.API.Model.Machine;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot348.Progress
{
    public class Slot348ProgressionWinDataProvider : IProgressionWinDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot348IconsConfig _iconsConfig;

        /// <summary>
        /// Fixed id-to-type table covering the wild id and the three jackpot ids, built once from
        /// the icons config.
        /// </summary>
        private readonly Dictionary<int, Slot348ProgressionWinTypes> _mapping;
        private readonly ICondition _isFreeSpins;
        private readonly ICondition _isFreeSpinsStart;

        public Slot348ProgressionWinDataProvider(IResponseProvider<SpinResponse> responseProvider, Slot348IconsConfig iconsConfig, IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");

            _mapping = new Dictionary<int, Slot348ProgressionWinTypes>
            {
                { iconsConfig.WildIconId, Slot348ProgressionWinTypes.Wild },
                { iconsConfig.MiniJackpotId, Slot348ProgressionWinTypes.MiniJackpot },
                { iconsConfig.MinorJackpotId, Slot348ProgressionWinTypes.MinorJackpot },
                { iconsConfig.MajorJackpotId, Slot348ProgressionWinTypes.MajorJackpot }
            };
        }

        /// <summary>
        /// Resolution order is the table first, then the wild id, then membership in the cash icon
        /// ids, which gives Scatter. Any other id returns Undefined instead of throwing.
        /// </summary>
        public Slot348ProgressionWinTypes GetWinType(int iconId)
        {
            if (_mapping.ContainsKey(iconId))
            {
                return _mapping[iconId];
            }
            if (iconId == _iconsConfig.WildIconId)
            {
                return Slot348ProgressionWinTypes.Wild;
            }
            if (_iconsConfig.CashIconsIds.Contains(iconId))
            {
                return Slot348ProgressionWinTypes.Scatter;
            }
            return Slot348ProgressionWinTypes.Undefined;
        }

        /// <summary>
        /// Coarser than GetWinType: only the wild id is told apart, and every other id, jackpot ids
        /// included, is reported as Scatter.
        /// </summary>
        public Slot348ProgressionWinTypes GetWinAnimationType(int iconId)
        {
            if (iconId == _iconsConfig.WildIconId)
            {
                return Slot348ProgressionWinTypes.Wild;
            }
            return Slot348ProgressionWinTypes.Scatter;
        }
        
        /// <summary>
        /// Dynamic icons take priority. Only when the response has none are the cash icons searched
        /// for on the view reels instead.
        /// </summary>
        public List<IconIndex> GetReSpinTriggerIcons()
        {
            var dynamicIcons = _responseProvider.Current.GetDynamicIcons();
            if (dynamicIcons.Count > 0)
            {
                return dynamicIcons.Select(icon =>
                {
                    // A flat position p becomes Point(p / 5, p % 5), and the IconIndex receives
                    // the two parts swapped. For example, p = 7 gives Point(1, 2) and then
                    // IconIndex(2, 1, value, true).
                    Point gPos = new Point(icon.position / 5, icon.position % 5);
                    return new IconIndex(gPos.Y, gPos.X, icon.value, true);
                }).ToList();
            }

            var viewReels = _responseProvider.Current.ViewReels;
            return viewReels.Find(_iconsConfig.CashIconsIds).ToList();
        }

        /// <summary>
        /// During free spins or their start, the id is read directly as ViewReels[X][Y]. Otherwise
        /// it is looked up among the DYNAMIC_ICON feature values by flat position.
        /// </summary>
        public int GetScatterIconId(Point position)
        {
            if (_isFreeSpinsStart.IsSatisfied() || _isFreeSpins.IsSatisfied())
            {
                return _responseProvider.Current.ViewReels[position.X][position.Y];
            }
            List<DynamicIcon> dynamicIcons = _responseProvider.Current.GetFeatureValues<DynamicIcon>("DYNAMIC_ICON").ToList();
            // This is the inverse of the split in GetReSpinTriggerIcons. X = 2 and Y = 1 give 7,
            // which that method turns back into IconIndex(2, 1).
            int globalPosition = position.Y * 5 + position.X;
            return dynamicIcons.FirstOrDefault(x => x.position == globalPosition).value;
        }
    }
}
