/*
 * Decides which grid positions show sticky chips from the current and previous spin responses, and
 * hands their values and jackpot ids to the sticky UI control. At collection time it flies every
 * chip's value to the footer. Values come from the chips value provider by icon id. The first
 * value set for each position is recorded in _storedIcons until UnstickIcons clears it together
 * with the UI. Whether the board counts as full decides which positions animate, which are
 * collected and whether the won multiplier applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot326.Chips;
using TelmeRia.Slot.Slot.Slot326.Config;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot326.Sticky
{
    public class Slot326StickyIconsIconsController : ISlot326StickyIconsController
    {
        private readonly IDictionary<int, long> _storedIcons = new Dictionary<int, long>();
        
        private readonly ISlot326StickyUiControl _stickyControl; 
        private readonly ISlot326ChipsValueProvider _chipsValueProvider;
        private readonly Slot326FlyIconController _flyParticle;
        private readonly ISpinStopFooter _footer;
        private readonly Slot326ChipUiControlBase _chipControl;
        private readonly Slot326Config _slotConfig;

        protected readonly ISlot326ChipsConfig ChipsConfig;
        protected readonly IResponseProvider<SpinResponse> ResponseProvider;

        public Slot326StickyIconsIconsController(ISlot326StickyUiControl stickyControl, IResponseProvider<SpinResponse> responseProvider,
            ISlot326ChipsValueProvider chipsValueProvider, ISlot326ChipsConfig chipsConfig, Slot326Config slotConfig, Slot326FlyIconController flyParticle, 
            ISpinStopFooter footer)
        {
            _stickyControl = stickyControl;
            ResponseProvider = responseProvider;
            _chipsValueProvider = chipsValueProvider;
            ChipsConfig = chipsConfig;
            _flyParticle = flyParticle;
            _footer = footer;
            _slotConfig = slotConfig;
        }

        public void Initialize()
        {
            _stickyControl.Initialize();
        }
        public void ShowStickyIcons(bool isFullBoard)
        {
            SetStickyIconsAnimated(ResponseProvider.Current, ResponseProvider.Previous, isFullBoard);
        }

        public void RestoreStickyIcons()
        {
            SetStickyIcons(ResponseProvider.Current, ResponseProvider.Current.StickyIndexes);
        }

        public void UnstickIcons()
        {
            _stickyControl.ResetAll();
            _storedIcons.Clear();
        }

        /// <summary>
        /// Starts from the response's running total minus this spin's WinAmount, then adds each
        /// chip in ascending position order. With a start of 1000, a chip of 50 and multiplier 2,
        /// reSpinWin becomes 1100 and the fly animation shows 1050 then 1100.
        /// </summary>
        public async Task CollectChipValuesAsync(CancellationToken token)
        {
            var multiplier = GetStickyMultiplierValue();
            var stickyPositions = GetStickyPositionIndexes(ResponseProvider.Current).OrderBy(x => x);
            // Either piece of free spin data marks the spin as free spins, which selects
            // FreeSpinsAmount both as the starting base and as the final total.
            var isFreeSpins = ResponseProvider.Current.FreeSpins.Count > 0 || ResponseProvider.Current.FreeSpinsAmount > 0; 
            var reSpinWin = isFreeSpins 
                ? ResponseProvider.Current.FreeSpinsAmount - ResponseProvider.Current.WinAmount 
                : ResponseProvider.Current.CollapsingWinAmount - ResponseProvider.Current.WinAmount;

            await _flyParticle.CreateFlyAsync(_chipControl, token);
            foreach (var position in stickyPositions)
            {
                var jackpotChip = ChipsConfig.JackpotChipIconIds.Contains(ResponseProvider.Current.GetIconByPosition(position));
                var iconId = ResponseProvider.Current.GetIconByPosition(position);
                var value = _chipsValueProvider.GetChipValue(iconId, jackpotChip);
                reSpinWin += value * multiplier;
                await _flyParticle.MoveToFooterAsync((long)reSpinWin, value, position, multiplier, token);
            }

            _flyParticle.RemoveFromHolder();
            // The final total is set directly after the loop, so it is shown even when
            // cancellation cut the flights short.
            _footer.SetTotalWin((long)(isFreeSpins ? ResponseProvider.Current.FreeSpinsAmount : reSpinWin));
        }

        /// <summary>
        /// True when the count of chip and jackpot chip icons on the visible reels differs from the
        /// number of sticky indexes; 12 found and 12 sticky gives false. Virtual, so a subclass can
        /// change the rule.
        /// </summary>
        public virtual bool IsFullBoard(SpinResponse response)
        {
            return response.ViewReels.Find(ChipsConfig.ChipIconIds.Concat(ChipsConfig.JackpotChipIconIds).ToList()).Count != response.StickyIndexes.Count;
        }

        private void SetStickyIcons(SpinResponse response, IList<int> positions)
        {
            // Restored chips are not animated; a position is flagged as updated when the current
            // response lists a dynamic icon there with an id above 0.
            var updatedChips = GetUpdatedChips();
            foreach (var position in positions)
            {
                var updated = updatedChips.Contains(position);
                var icon = response.GetIconByPosition(position);
                var value = _chipsValueProvider.GetChipValue(icon);
                var jackpotId = GetJackpotIdByPosition(position);
                _stickyControl.SetStickyIcon(position, value, false, jackpotId, updated);
                if (!_storedIcons.ContainsKey(position))
                {
                    _storedIcons.Add(position, value);
                }
            }
        }

        private void SetStickyIconsAnimated(SpinResponse current, SpinResponse previous, bool isFullBoard)
        {
            // Covers positions 0 to 13. On a full board, every position that was not sticky in the
            // previous response is animated; otherwise only newly sticky ones are, e.g. previous
            // {1,4} and current {1,4,7} animate only 7. A null previous response counts as having
            // no stickies.
            var range = Enumerable.Range(0, 14);
            var previousStickyIndexes = previous?.StickyIndexes ?? new List<int>();
            var shownIconIndexes = isFullBoard
                ? range.Except(previousStickyIndexes).ToList()
                : current.StickyIndexes.Except(previousStickyIndexes).ToList();
            
            foreach (var index in shownIconIndexes)
            {
                var icon = current.GetIconByPosition(index);
                var value = _chipsValueProvider.GetChipValue(icon);
                var jackpotId = GetJackpotIdByPosition(index);
                _stickyControl.SetStickyIcon(index, value, true, jackpotId, false);
                if (!_storedIcons.ContainsKey(index))
                {
                    _storedIcons.Add(index, value);
                }
            }
        }

        private int GetJackpotIdByPosition(int position)
        {
            var icon = ResponseProvider.Current.GetIconByPosition(position);
            if (!ChipsConfig.JackpotChipIconIds.Contains(icon))
            {
                return -1;
            }
            
            // Offset from the first listed jackpot icon id, e.g. a first id of 20 and an icon of
            // 22 give 2. This matches the chip's jackpot states only when the jackpot ids are
            // consecutive and listed from the lowest.
            return icon - ChipsConfig.JackpotChipIconIds.First();
        }
        
        private IList<int> GetUpdatedChips()
        {
            return ResponseProvider.Current
                .GetDynamicIcons()
                .Where(x => x.id > 0)
                .Select(x => x.position)
                .ToList();
        }
        
        private int GetStickyMultiplierValue()
        { 
            // The multiplier applies only on a full board: it takes the first won multiplier
            // feature and falls back to 1 when none was won.
            return !IsFullBoard(ResponseProvider.Current)
                ? 1
                : ResponseProvider.Current.GetMultiplierFeature().FirstOrDefault(x => x.Won)?.MultiplierValue ?? 1;
        }

        private List<int> GetStickyPositionIndexes(SpinResponse response)
        {
            // When the board is not full, this returns the current response's sticky indexes; when
            // it is full, it returns every position from 0 to ReelCount × LineCount − 1.
            var stickies = !IsFullBoard(response)
                ? ResponseProvider.Current.StickyIndexes
                : Enumerable.Range(0, _slotConfig.Slot.ReelCount * _slotConfig.Slot.LineCount);
            return stickies.ToList();
        }
    }
}
