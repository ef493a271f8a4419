/*
 * Builds scatter icon data for free spins from the server responses. Collection icons come from
 * the accumulations of the current spin, or from the start-game response when there is no current
 * spin, and are tagged Red, Blue or Green. Extra icons are cash symbols on the current view reels
 * at positions that no new collection icon uses. Their value comes from the start-game pay table,
 * the feature bet value and the lines count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data
{
    public class Slot336ScatDataProvider : ISlot336ScatDataProvider
    {
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
        private readonly ISlot336SlotConfig _slotConfig;
        private readonly ISlot336CashIconsConfig _cashIconsConfig;

        public Slot336ScatDataProvider(
            IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
            IResponseProvider<Slot336MaasSpinModel> responseProvider,
            ISlot336SlotConfig slotConfig,
            ISlot336CashIconsConfig cashIconsConfig,
            IBetManagerProvider betManagerProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _slotConfig = slotConfig;
            _cashIconsConfig = cashIconsConfig;
            _betManagerProvider = betManagerProvider;
        }

        /// <summary>
        /// Returns the icons that the latest response added to each collection, or an empty list
        /// when there are no accumulations.
        /// </summary>
        public IEnumerable<Slot336ScatIconDto> GetNewScatIcons()
        {
            var result = new List<Slot336ScatIconDto>();
            var accumulations = GetAccumulations();

            if (accumulations != null)
            {
                var red = accumulations.RedCollection.NewIcons.Select(i => ToScatIconDto(i, "Red"));
                var blue = accumulations.BlueCollection.NewIcons.Select(i => ToScatIconDto(i, "Blue"));
                var green = accumulations.GreenCollection.NewIcons.Select(i => ToScatIconDto(i, "Green"));

                // Results are ordered blue, green, red, whatever order the collections were read
                // in.
                result.AddRange(blue);
                result.AddRange(green);
                result.AddRange(red);
            }

            return result;
        }

        /// <summary>
        /// Returns the cash icons on screen that are not in the new-icon list; these DTOs carry no
        /// Type.
        /// </summary>
        public IEnumerable<Slot336ScatIconDto> GetExtraScatIcons()
        {
            var newScats = GetNewScatIcons();
            return GetAllIconPositionIndexes()
                .Where(p => !newScats.Any(i => i.Position.Equals(p)))
                .Select(ToScatIconDto);
        }

        /// <summary>
        /// Scans the current view reels, ReelCount reels by LineCount rows, and collects each
        /// position whose symbol id is in the cash icon id set.
        /// </summary>
        private List<Point> GetAllIconPositionIndexes()
        {
            var result = new List<Point>();
            var reels = _responseProvider.Current.ViewReels;

            for (var i = 0; i < _slotConfig.ReelCount; i++)
            {
                for (var j = 0; j < _slotConfig.LineCount; j++)
                {
                    if (_cashIconsConfig.CashIconIds.Contains(reels[i][j]))
                    {
                        result.Add(new Point(i, j));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Works like GetNewScatIcons but returns every icon collected so far; RecoverIcons in the
        /// processor reads this.
        /// </summary>
        public IEnumerable<Slot336ScatIconDto> GetAllScatIcons()
        {
            var result = new List<Slot336ScatIconDto>();
            var accumulations = GetAccumulations();

            if (accumulations != null)
            {
                var red = accumulations.RedCollection.AllIcons.Select(i => ToScatIconDto(i, "Red"));
                var blue = accumulations.BlueCollection.AllIcons.Select(i => ToScatIconDto(i, "Blue"));
                var green = accumulations.GreenCollection.AllIcons.Select(i => ToScatIconDto(i, "Green"));

                result.AddRange(blue);
                result.AddRange(green);
                result.AddRange(red);
            }

            return result;
        }

        /// <summary>
        /// The position string is split on underscores, and its second and third parts become X and
        /// Y, so "c_3_2" gives (3, 2). The first part is ignored, int.Parse throws on a non-numeric
        /// part, and Value is floored, so 12.7 becomes 12.
        /// </summary>
        private Slot336ScatIconDto ToScatIconDto(Slot336FreeSpinCollectionItem item, string type)
        {
            var formattedPosition = item.Position.Split('_');
            var x = int.Parse(formattedPosition[1]);
            var y = int.Parse(formattedPosition[2]);

            return new Slot336ScatIconDto()
            {
                Type = type,
                Position = new Point(x, y),
                Amount = (long)Math.Floor(item.Value)
            };
        }

        /// <summary>
        /// Values an extra icon by reading its symbol id from the current view reels at that
        /// position.
        /// </summary>
        private Slot336ScatIconDto ToScatIconDto(Point position)
        {
            var iconId = _responseProvider.Current.ViewReels[position.X][position.Y];
            var amount = GetChipValue(iconId, position);

            return new Slot336ScatIconDto()
            {
                Position = position,
                Amount = amount
            };
        }

        /// <summary>
        /// Looks up the symbol in the start-game pay table and scales its first prize by the bet
        /// manager's feature value divided by the lines count. For example, prize 5, value 100 and
        /// 25 lines give 20; a symbol missing from the table is worth 0.
        /// </summary>
        public long GetChipValue(int iconId, Point position, bool isJackpot = false)
        {
            var item = _startGameResponseProvider.Current.PayTable.FirstOrDefault(x => x.id == iconId);
            if (item == null)
            {
                return 0;
            }

            return item.prizes.First() * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount;
        }

        /// <summary>
        /// Falls back to the start-game accumulations both when there is no current spin and when
        /// the current spin has none; the result can still be null.
        /// </summary>
        private Slot336FreeSpinAccumulationsInfo GetAccumulations()
        {
            var spinResponse = _responseProvider.Current;
            return spinResponse?.Accumulations ?? _startGameResponseProvider.Current.Accumulations;
        }
    }
}
