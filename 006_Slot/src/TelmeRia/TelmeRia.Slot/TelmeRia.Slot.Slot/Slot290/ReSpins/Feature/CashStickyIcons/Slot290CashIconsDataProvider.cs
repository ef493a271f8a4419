/*
 * Turns the dynamic icons of the current spin response into cash icon data. Response positions are
 * flat indices laid out row by row, with ReelCount cells per row. GetCashIcons converts them to
 * column and row with modulo and division, and GetCashIcon turns a cell back into an index. In
 * both methods the value is multiplied by the bet manager's FeatureValue. An icon counts as last
 * when its id equals the configured last-icon id.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Shared.Managers;


 

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons
{
    public class Slot290CashIconsDataProvider
    {
        private readonly Slot290CashIconsConfig _cashIconsConfig;
        private readonly IReelEngine _reelEngine;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot290CashIconsDataProvider(Slot290CashIconsConfig cashIconsConfig, IReelEngine reelEngine, IBetManagerProvider betManagerProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _cashIconsConfig = cashIconsConfig;
            _reelEngine = reelEngine;
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
        }

        public IEnumerable<Slot290CashIconData> GetCashIcons()
        {
            var icons = new List<Slot290CashIconData>();
            // Sorting by flat index yields the icons in row order, left to right within each row.
            var dynamicIcons =
                _responseProvider.Current.GetAllDynamicIcons().OrderBy(d => d.position).ToList();

            foreach (var icon in dynamicIcons)
            {
                icons.Add(new Slot290CashIconData
                {
                    Position = new Monosyne.Point(icon.position % _reelEngine.ReelConfig.ReelCount,
                        icon.position / _reelEngine.ReelConfig.ReelCount),
                    IsLast = icon.id == _cashIconsConfig.LastCashIconId,
                    Value = icon.value * _betManagerProvider.BetManager.FeatureValue
                });
            }

            // OrderBy on a bool puts false first and is stable, so non-last icons keep their index
            // order and last icons move to the end.
            return icons.OrderBy(i => i.IsLast);
        }

        public Slot290CashIconData GetCashIcon(Monosyne.Point position)
        {
            var sr = _responseProvider.Current;
            var reelFeatureWidth = _reelEngine.ReelConfig.ReelCount;
            // Inverse of the mapping above: cell (2, 1) with width 5 gives 1 * 5 + 2 = 7.
            var positionIndex = position.Y * reelFeatureWidth + position.X;
            var icon = sr.GetAllDynamicIcons()
                .FirstOrDefault(d => d.position == positionIndex);

            if (icon != null)
            {
                return new Slot290CashIconData
                {
                    Position = position,
                    IsLast = icon.id == _cashIconsConfig.LastCashIconId,
                    Value = icon.value * _betManagerProvider.BetManager.FeatureValue
                };
            }

            // Returned when no dynamic icon has that index, so callers must handle null.
            return null;
        }
    }
}
