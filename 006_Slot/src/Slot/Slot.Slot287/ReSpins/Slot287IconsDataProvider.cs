using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot287.Config;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    /// <summary>
    /// Reads the icons of slot 287's respins from a response: the icons that stick (by kind: bank, plus spin, green and
    /// black emeralds, as the respins config lists them), their prices (the icon's paytable prize, or its dynamic
    /// value on its position, times the bet), the win the black emeralds collect and the jackpot won.
    /// </summary>
    internal class Slot287IconsDataProvider
    {
        private const string JackpotPrizeCheckpoint = "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT";

        private readonly Slot287RespinsConfig _respinsConfig;
        private readonly Slot287CommonConfig _commonConfig;
        private readonly IStartGameResponseProvider _startResponse;

        public Slot287IconsDataProvider(Slot287RespinsConfig respinsConfig, Slot287CommonConfig commonConfig,
            IStartGameResponseProvider startResponse)
        {
            _respinsConfig = respinsConfig;
            _commonConfig = commonConfig;
            _startResponse = startResponse;
        }

        /// <summary>The icons of the response's reels whose id the filter takes.</summary>
        public IList<IconIndex> GetIcons(SpinResponse response, Func<int, bool> filter)
        {
            var icons = new List<IconIndex>();
            if (response?.ViewReels == null)
            {
                return icons;
            }

            for (var reel = 0; reel < response.ViewReels.Count; reel++)
            {
                for (var line = 0; line < response.ViewReels[reel].Count; line++)
                {
                    var icon = response.ViewReels[reel][line];
                    if (filter(icon))
                    {
                        icons.Add(new IconIndex(reel, line, icon));
                    }
                }
            }

            return icons;
        }

        public List<Slot242StickedIcon> GetBankIcons(IEnumerable<Slot242StickedIcon> icons) => Of(icons, _respinsConfig.BankIcons.Item1);

        public List<Slot242StickedIcon> GetPlusSpinIcons(IEnumerable<Slot242StickedIcon> icons) => Of(icons, _respinsConfig.PlusSpinIcons.Item1);

        public List<Slot242StickedIcon> GetGreenIcons(IEnumerable<Slot242StickedIcon> icons) => Of(icons, _respinsConfig.GreenEmeraldIcons.Item1);

        public List<Slot242StickedIcon> GetBlackIcons(IEnumerable<Slot242StickedIcon> icons) => Of(icons, _respinsConfig.BlackEmeraldIcons.Item1);

        public List<Slot242StickedIcon> SortByPosition(List<Slot242StickedIcon> icons) => icons.SortByPosition();

        /// <summary>
        /// The win the black emeralds of the response collect, as the bank processors count it: the icons in their
        /// order on the reels; a bank icon has its price, a green emerald the sum of the bank icons before it, a black
        /// emerald the sum of all icons before it; the win is the sum of the black emeralds'.
        /// </summary>
        public long GetRedPigWin(SpinResponse response, double bet) => (long)CollectPots(response, bet).Item2;

        /// <summary>What the green emeralds of the response collect (counted as in <see cref="GetRedPigWin"/>).</summary>
        public long GetCopperPigWin(SpinResponse response, double bet) => (long)CollectPots(response, bet).Item1;

        private Tuple<double, double> CollectPots(SpinResponse response, double bet)
        {
            var icons = GetIcons(response, IsStickyIcon).Select(x => new Slot242StickedIcon(x)).ToList().SortByPosition();
            var collected = new List<Slot242StickedIcon>();
            double green = 0;
            double black = 0;
            foreach (var icon in icons)
            {
                var id = icon.Icon.DrawableIndex;
                if (_respinsConfig.GreenEmeraldIcons.Item1.Contains(id))
                {
                    icon.Price = _respinsConfig.GetBankPigIcons(collected).Sum(x => x.Price);
                    green += icon.Price;
                }
                else if (_respinsConfig.BlackEmeraldIcons.Item1.Contains(id))
                {
                    icon.Price = collected.Sum(x => x.Price);
                    black += icon.Price;
                }
                else
                {
                    icon.Price = GetPrice(response, icon.Icon, bet);
                }

                collected.Add(icon);
            }

            return Tuple.Create(green, black);
        }

        /// <summary>
        /// The jackpot of that progressive won in the response: once the progressive has reached its size, the total
        /// bet times its prize checkpoint plus its prize pool (the value the jackpot panel shows); else none.
        /// </summary>
        public long GetSuperJackpotWin(SpinResponse response, int jackpotId, double totalBet)
        {
            if (response == null || !response.TryGetProgressiveState(jackpotId, out var state) ||
                state.progressiveSize <= 0 || state.currentProgress < state.progressiveSize)
            {
                return 0;
            }

            var multiplier = state.checkpoints?.FirstOrDefault(x => x.winType == JackpotPrizeCheckpoint)?.ValueAsDouble() ?? 0;
            return (long)(totalBet * multiplier + state.coinsPrizePool);
        }

        private bool IsStickyIcon(int id) =>
            _respinsConfig.BankIcons.Item1.Contains(id) || _respinsConfig.PlusSpinIcons.Item1.Contains(id) ||
            _respinsConfig.GreenEmeraldIcons.Item1.Contains(id) || _respinsConfig.BlackEmeraldIcons.Item1.Contains(id);

        private double GetPrice(SpinResponse response, IconIndex icon, double bet)
        {
            var price = 0d;
            if (_startResponse.Response.Paytable.TryGetValue(icon.DrawableIndex, out var item) && item.Prizes.Count > 0)
            {
                price = item.Prizes.First() * bet;
            }

            var position = icon.Line * _commonConfig.ReelCount + icon.Reel;
            var dynamicIcon = response.GetDynamicIcons().FirstOrDefault(x => x.position == position);
            return dynamicIcon != null ? dynamicIcon.value * bet : price;
        }

        private static List<Slot242StickedIcon> Of(IEnumerable<Slot242StickedIcon> icons, IList<int> ids) =>
            icons.Where(x => ids.Contains(x.Icon.DrawableIndex)).ToList();
    }
}
