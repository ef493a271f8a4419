/*
 * Keeps the sticky symbols that sit on reel grid positions, keyed by their point, and moves them
 * through appear, collect and clear phases. SetIconsAsync rebuilds the whole set, while
 * UpdateIconsAsync compares it with a new list: it creates controllers for new positions, fades
 * out missing ones, and runs both animation groups together. CollectIconsFromReel then sends one
 * column's icons, in row order, to a target node and triggers jackpot displays. Icons that
 * disappear or are collected wait in a second list until ClearCollectedIcons or
 * ReplaceSpecialIconsWithRandom releases them, so those calls belong after the collect phase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Slot.Slot321.Jackpot;
using TelmeRia.Slot.Slot.Slot321.StickyIcons.Icons;
using TelmeRia.Slot.Slot.Slot321.Wheel;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.StickyIcons.Controller
{
    internal class Slot321StickyIconsController : IDisposable
    {
        private readonly Slot321StickyIconControllerFactory _stickyIconsFactory;
        private readonly Slot321StickyIconsReelReplacer _iconsReelReplacer;
        private readonly Slot321StickyIconCollector _stickyIconsCollector;
        private readonly Slot321JackpotController _jackpotController;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly Slot321WheelDataProvider _wheelDataProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot321MainConfig _slotConfig;

        /// <summary>
        /// Icons currently shown, one per grid point; X is the reel column and Y the row, as the
        /// per-reel queries below filter on X and sort on Y.
        /// </summary>
        private readonly IDictionary<Point, Slot321StickyIconController> _stickyIcons = new Dictionary<Point, Slot321StickyIconController>();
        /// <summary>
        /// Icons that faded out during an update or were collected from a reel; they still need
        /// RemoveSticky, which ClearCollectedIcons performs.
        /// </summary>
        private readonly IList<Slot321StickyIconController> _collectedIcons = new List<Slot321StickyIconController>();

        public Slot321StickyIconsController(
            Slot321StickyIconControllerFactory stickyIconsFactory,
            Slot321StickyIconsReelReplacer iconsReelReplacer,
            Slot321StickyIconCollector stickyIconsCollector,
            IStartGameResponseProvider startGameResponseProvider,
            Slot321JackpotController jackpotController,
            JackpotIconsProvider jackpotIconsProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IBetManagerProvider betManagerProvider,
            Slot321MainConfig slotConfig,
            Slot321WheelDataProvider wheelDataProvider)
        {
            _stickyIconsFactory = stickyIconsFactory;
            _iconsReelReplacer = iconsReelReplacer;
            _stickyIconsCollector = stickyIconsCollector;
            _startGameResponseProvider = startGameResponseProvider;
            _jackpotController = jackpotController;
            _jackpotIconsProvider = jackpotIconsProvider;
            _responseProvider = responseProvider;
            _betManagerProvider = betManagerProvider;
            _slotConfig = slotConfig;
            _wheelDataProvider = wheelDataProvider;
        }

        /// <summary>
        /// Every existing icon is released first without a disappear animation, so each entry in
        /// the list is created fresh and plays its appear animation.
        /// </summary>
        public Task SetIconsAsync(IList<IconIndex> stickyIcons, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            RemoveStickyIcons();

            return UpdateIconsAsync(stickyIcons, token);
        }

        public async Task UpdateIconsAsync(IList<IconIndex> stickyIcons, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Icons queued by an earlier round are dropped from this list without RemoveSticky
            // being called on them.
            _collectedIcons.Clear();

            // Only unoccupied positions get a new controller, so icons that stay keep their state
            // and play no animation. If the list repeats a position, both are created and the
            // second AddStickyIcon throws on the duplicate key.
            var iconControllers = await CreateAsync(stickyIcons.Where(i => !_stickyIcons.ContainsKey(i.AsPoint())), token);
            // Positions held now but absent from the new list; they are worked out before the new
            // icons are added.
            var oldIcons = _stickyIcons.Keys.Except(stickyIcons.Select(x => x.AsPoint()), new PointEqualityComparer()).ToList();

            foreach (var icon in iconControllers)
            {
                AddStickyIcon(icon);
            }

            var iconAppearAnimations = iconControllers.Select(icon => icon.ToAppearAsync(token));
            var iconDisappearAnimations = oldIcons.Select(icon => _stickyIcons[icon].ToDisappearAsync(token));

            var allStickyIconAnimations = new List<Task>();
            allStickyIconAnimations.AddRange(iconAppearAnimations);
            allStickyIconAnimations.AddRange(iconDisappearAnimations);

            // Appear and disappear animations run concurrently; old icons leave the dictionary
            // only after theirs finish, so they stay reachable while fading.
            await Task.WhenAll(allStickyIconAnimations);

            foreach (var icon in oldIcons)
            {
                RemoveStickyIcon(icon);
            }
        }

        private void AddStickyIcon(Slot321StickyIconController icon)
        {
            _stickyIcons.Add(icon.Position, icon);
            icon.AddSticky();
            // The reel replacer is asked to show a random symbol at the icon's position.
            _iconsReelReplacer.ShowRandom(icon.Position);

            SetDefaultIconState(icon);
        }

        private void RemoveStickyIcon(Point location)
        {
            var iconController = _stickyIcons[location];
            _stickyIcons.Remove(location);
            // Queued rather than released at once; RemoveSticky runs later in ClearCollectedIcons.
            _collectedIcons.Add(iconController);
        }

        private void RemoveStickyIcons()
        {
            foreach(var icon in _stickyIcons)
            {
                _stickyIcons[icon.Key].RemoveSticky();
            }

            _stickyIcons.Clear();
        }

        private Task<Slot321StickyIconController[]> CreateAsync(IEnumerable<IconIndex> indexes, CancellationToken token)
        {
            // Creates all controllers concurrently, each priced through GetIconPrice; the
            // resulting array keeps the input order.
            return Task.WhenAll(indexes.Select(i => _stickyIconsFactory.CreateAsync(i, GetIconPrice(i), token)));
        }

        public void ClearCollectedIcons()
        {
            _collectedIcons.ForEach(icon =>
            {
                icon.RemoveSticky();
                // An icon collected from a reel is still in the dictionary, so it is removed here;
                // icons dropped during an update are already gone, hence the check.
                if (_stickyIcons.ContainsKey(icon.Position))
                {
                    _stickyIcons.Remove(icon.Position);
                }
            });
            _collectedIcons.Clear();
        }

        public async Task CollectIconsFromReel(int index, AbstractNode destination, CancellationToken token)
        {
            var stickyIconsPositions = _stickyIcons.Where(x => x.Key.X == index).Select(x => x.Key).ToList();
            // Ascending Y, so icons are collected from the lowest row index upward, one after
            // another.
            stickyIconsPositions.Sort((first, second) => first.Y.CompareTo(second.Y));

            foreach (var iconPosition in stickyIconsPositions)
            {
                // The dictionary can change during the awaits below, so each position is checked
                // again before use.
                if (!_stickyIcons.ContainsKey(iconPosition))
                {
                    continue;
                }

                var icon = _stickyIcons[iconPosition];

                _stickyIconsCollector.Setup(icon.Position, icon.DrawableIndex, icon.Price);
                // The flight to the destination and the grey-out run together; afterwards the icon
                // is queued as collected but stays in the dictionary.
                await Task.WhenAll(_stickyIconsCollector.CollectAsync(destination, token), icon.ToGreyStateAsync(token));

                _collectedIcons.Add(icon);

                if (_slotConfig.SlotConfig.JackpotIcons.Contains(icon.DrawableIndex))
                {
                    var jackpotID = _jackpotIconsProvider.GetJackpotId(icon.DrawableIndex);
                    // Jackpot icons also show their jackpot, scaled by the multiplier the wheel
                    // data gives this reel, and the loop waits for it before the next icon.
                    await _jackpotController.ShowJackpotAsync(jackpotID, GetBonusReelMultiplier(index), token);
                }
            }
        }

        private int GetBonusReelMultiplier(int index)
        {
            return _wheelDataProvider.GetMultiplierOnReel(index);
        }

        public long GetIconPrice(IconIndex iconIndex)
        {
            // Price is the symbol's first paytable prize times the bet manager's feature value; a
            // first prize of 5 with a feature value of 20 gives 100. A symbol missing from the
            // paytable is worth 0.
            if (_startGameResponseProvider.Response.Paytable.TryGetValue(iconIndex.DrawableIndex, out var item))
            {
                return item.Prizes.FirstOrDefault() * _betManagerProvider.BetManager.FeatureValue;
            }

            return 0;
        }

        public async Task MultiplyIconPriceAsync(Point position, int multiplier, CancellationToken token)
        {
            if (!_stickyIcons.ContainsKey(position))
            {
                return;
            }

            var icon = _stickyIcons.First(x => x.Key.Equals(position)).Value;

            // The stored price changes at once, so totals such as GetWinningOnReel see it
            // immediately.
            icon.MultiplyPrice(multiplier);

            // Jackpot icons show a jackpot state instead of a price, so there is no label to
            // refresh.
            if (IsJackpot(icon.DrawableIndex))
            {
                return;
            }

            // The displayed price changes only after the configured particle delay.
            await GameTimer.Wait(_slotConfig.WheelConfig.MultiplierParticleAnimationDelay, token: token);
            icon.SetPrice();
        }

        public IEnumerable<Point> GetIconsPositionOnReel(int index)
        {
            return _stickyIcons.Where(x => x.Key.X == index).Select(x => x.Key).OrderBy(x => x.Y).ToList();
        }

        public int CountIconsOnReel(int index)
        {
            return _stickyIcons.Count(x => x.Key.X == index);
        }

        public long GetWinningOnReel(int index)
        {
            // Includes icons already collected from this reel, since collection does not remove
            // them from the dictionary.
            return _stickyIcons.Where(x => x.Key.X == index).Sum(entry => entry.Value.Price);
        }

        public long GetWinLinesWithoutStickyIcons()
        {
            // Win lines with exactly one icon index count as sticky-icon wins and are subtracted;
            // with a total of 500 and such lines paying 120 and 80, the result is 300.
            var bonusLinesWin = _responseProvider.Current.WinLines
                .Where(x => x.IconsIndexes.Count == 1)
                .Sum(y => y.WinAmount);

            return _responseProvider.Current.WinAmount - bonusLinesWin;
        }

        public void ReplaceSpecialIconsWithRandom()
        {
            // Covers collected icons and those still sticky; ClearCollectedIcons then releases
            // only the collected ones, leaving the rest in the dictionary.
            var position = _collectedIcons.Select(x => x.Position).Union(_stickyIcons.Keys).ToList();
            _iconsReelReplacer.ShowRandom(position);
            ClearCollectedIcons();
        }

        private void SetDefaultIconState(Slot321StickyIconController icon)
        {
            if (IsJackpot(icon.DrawableIndex))
            {
                var jackpotID = _jackpotIconsProvider.GetJackpotId(icon.DrawableIndex);
                // Jackpot icons take a state named by the lowercased config name of their jackpot;
                // other icons show their price. Both end idle.
                var jackpotSlotIconName = _slotConfig.SlotConfig.JackpotIndexNames[jackpotID].ToString().ToLower();
                icon.ToJackpotState(jackpotSlotIconName);
            }
            else
            {
                icon.SetPrice();
            }

            icon.ToIdle();
        }

        public void Dispose()
        {
            // Only empties the dictionary; no icon is released through RemoveSticky here.
            _stickyIcons.Clear();
        }

        private bool IsJackpot(int iconId)
        {
            return _slotConfig.SlotConfig.JackpotIcons.Contains(iconId);
        }
    }
}
