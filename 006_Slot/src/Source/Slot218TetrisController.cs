/*
 * Runs the falling-egg game during respins. It forwards each response's reels to the tetris logic
 * and reacts to its two events by animating falling eggs and burning completed lines. Golden eggs
 * pay their current icon value times the number of lines collected together, and coloured eggs
 * advance their colour's progress. A colour that reaches 12 pays its progressive jackpot, or for
 * pink shows a free-spins popup. InitGameField must run before lines are burned, and Dispose
 * detaches the event handlers.
 */
using TelmeRia.Slot.Slot.Slot218.DataProvider;
using TelmeRia.Slot.Slot.Slot218.IconsPriceProvider;
using TelmeRia.Slot.Slot.Slot218.Progressive;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot218
{

    internal class Slot218TetrisController : IDisposable
    {
        private const int ProgressiveJackpotMultiplier = 3;
        private const int WhiteEggIconId = 14;
        private const int MaxEggsInProgressBasket = 12;
        private readonly ISlot218ProgressiveAnimator _progressAnimator;
        private readonly ISlot218ResponseProvider _responseProvider;
        private readonly ITetrisAnimator _tetrisAnimator;
        private readonly IIconsValueProvider _iconsValueProvider;
        private readonly ITetris _tetris;
        private Dictionary<ColoredEggsEnum, int> _progress;
        private bool _disposed;

        /// <summary>
        /// Running respin win shown on the prize egg. SetBalance seeds it, burns and progressive
        /// wins add to it, and Clear resets it to 0.
        /// </summary>
        private long _balance;

        public Slot218TetrisController(ITetrisAnimator tetrisAnimator,
                                   ITetris tetris,
                                   IIconsValueProvider iconsValueProvider,
                                   ISlot218ProgressiveAnimator progressAnimator,
                                   ISlot218ResponseProvider responseProvider)
        {
            _tetrisAnimator = tetrisAnimator;
            _tetris = tetris;
            _iconsValueProvider = iconsValueProvider;
            _progressAnimator = progressAnimator;
            _responseProvider = responseProvider;

            _tetris.OnFallingItems += OnFallingEggs;
            _tetris.OnLinesCollected += OnLinesCollected;
        }

        public void InitGameField(IReadOnlyList<IReadOnlyList<int>> initialIcons,
                                  IReadOnlyDictionary<ColoredEggsEnum, int> progress)
        {
            _tetrisAnimator.PutStaticIconsOnPositions(initialIcons);
            _tetrisAnimator.HardSetToEmptyIcon();
            // ToArray followed by ToDictionary makes a separate mutable copy, so counting here
            // leaves the caller's dictionary unchanged.
            _progress = progress.ToArray().ToDictionary(x => x.Key, y => y.Value);
        }

        public void SetBalance(long currentRespinsWin)
        {
            _balance = currentRespinsWin;
            _tetrisAnimator.SetPrizeEgg(_balance);
        }

        public Task UpdateGameFieldAsync(IReadOnlyList<IReadOnlyList<int>> viewReels)
        {
            return _tetris.ProcessResponseAsync(viewReels);
        }

        public void Clear()
        {
            _balance = 0;
            _tetrisAnimator.Clear();
            _tetris.Reset();
        }

        private async Task OnFallingEggs(IReadOnlyList<TetrisFallingItemData> eggs)
        {
            await _tetrisAnimator.GrowEggsAsync(eggs);
            // Runs between the grow and fall animations, each of which finishes before the next
            // step starts.
            _tetrisAnimator.SetAllStoppedToEmpty();
            await _tetrisAnimator.FallEggsAsync(eggs);
        }

        private async Task OnLinesCollected(IReadOnlyList<IReadOnlyList<int>> lines)
        {
            _tetrisAnimator.SetAllStoppedToEmpty();

            // Every egg in this batch uses the line count as its multiplier. For example, two
            // lines collected together pay each golden egg twice its value.
            int multiplier = lines.Count;

            foreach (IReadOnlyList<int> line in lines)
            {
                _tetrisAnimator.TurnOnBurningIndicator(multiplier);
                await BurnLineAsync(line, multiplier);
                _tetrisAnimator.TurnOffBurningIndicator(multiplier);

                // After each burned line the whole field shifts down one line before the next line
                // is processed.
                await _tetrisAnimator.ShiftFieldOneLineDownAsync();
            }
        }

        private async Task BurnLineAsync(IReadOnlyList<int> line, int multiplier)
        {
            for (int i = 0; i < line.Count; i++)
            {
                int iconId = line[i];

                if (iconId == WhiteEggIconId)
                {
                    await _tetrisAnimator.BurnWhiteEggAsync(i, iconId);
                }
                else if (Slot218Constants.GoldenEggIds.Contains(iconId))
                {
                    // For example, an icon value of 50 with 3 lines gives a pay of 150. It is
                    // added to the balance before the popup and the burn animation, so both show
                    // the updated total.
                    long pay = _iconsValueProvider.IconValues[iconId] * multiplier;
                    _balance += pay;

                    bool isJackpot = Slot218Constants.GoldenIconToJackpot.ContainsKey(iconId);

                    if (isJackpot)
                    {
                        await _tetrisAnimator.ShowJackpotPopupAsync(pay, Slot218Constants.GoldenIconToJackpot[iconId], multiplier, true);
                    }

                    await _tetrisAnimator.BurnGoldenEggAsync(i, iconId, pay, _balance, isJackpot);
                }
                else if (Slot218Constants.ColoredEggIds.Contains(iconId))
                {
                    await _tetrisAnimator.BurnColorEggAsync(i, iconId);
                    // The progressive amount for this egg's colour is floored (123.9 becomes 123)
                    // and read before the basket count is raised.
                    long win = (long)Math.Floor(_responseProvider.Current.ProgressJackpot[Slot218Constants.ColoredIconToProgress[iconId]]);
                    await UpdateProgressAsync(iconId, win);
                }
            }
        }

        private async Task UpdateProgressAsync(int iconId, long winAmount)
        {
            ColoredEggsEnum color = Slot218Constants.ColoredIconToProgress[iconId];

            // This throws if the colour was missing from the progress passed to InitGameField.
            _progress[color]++;
            await _progressAnimator.UpdateProgressAsync(color, _progress[color]);

            // For example, a count of 11 becomes 12 here, so the progressive win is processed and
            // the basket is reset to 0.
            if (_progress[color] >= MaxEggsInProgressBasket)
            {
                long before = _balance;
                long win = await ProcessProgressiveWinAsync(color, winAmount, iconId);
                _balance = before + win;
                _tetrisAnimator.SetPrizeEgg(_balance);
                await ClearProgressForColorAsync(color);
            }
        }

        private Task ClearProgressForColorAsync(ColoredEggsEnum color)
        {
            _progress[color] = 0;
            return _progressAnimator.UpdateProgressAsync(color, 0);
        }

        private async Task<long> ProcessProgressiveWinAsync(ColoredEggsEnum color, long winAmount, int colorIconId)
        {
            // Non-pink colours return winAmount, which is added to the balance. Pink shows a
            // free-spins popup with winAmount cast to int and adds nothing.
            if (color != ColoredEggsEnum.Pink)
            {
                int iconId = Slot218Constants.ColoredIconIdToGoldenPayingIconId[colorIconId];

                // The multiplier of 3 is handed only to the popup and does not scale the returned
                // amount.
                await _tetrisAnimator.ShowJackpotPopupAsync(winAmount, Slot218Constants.GoldenIconToJackpot[iconId],
                                                            ProgressiveJackpotMultiplier, false);

                return winAmount;
            }

            await _tetrisAnimator.ShowJackpotFreeSpinsPopupAsync((int)winAmount);

            return 0;
        }

        public void Dispose()
        {
            // The flag ensures that repeated Dispose calls detach the handlers only once.
            if (!_disposed)
            {
                _tetris.OnFallingItems -= OnFallingEggs;
                _tetris.OnLinesCollected -= OnLinesCollected;
                _disposed = true;
            }
        }
    }
}
