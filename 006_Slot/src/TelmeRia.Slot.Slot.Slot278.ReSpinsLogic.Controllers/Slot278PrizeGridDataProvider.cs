/*
 * Builds the data of slot 278's respins prize grid from the spin responses. GetUpdatedValues holds
 * one prize item per field position, rebuilt on request or when empty. GetIcons finds the respin
 * icons on the view reels and maps them to field positions. With onlyNew it drops those already
 * present in the previous response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot278.Configuration;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    /// <summary>
    /// The prize grid of slot 278's respins field: one prize a field position (the spin's total bet, no jackpot: a
    /// guess, the response carries no prizes of its own), and the respin icons (snow houses) standing on the field's
    /// positions of the view reels, gold for the yellow snow house.
    /// </summary>
    public class Slot278PrizeGridDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly ISlot278Config _config;

        /// <summary>
        /// Cache of prize items; empty until the first GetUpdatedValues call.
        /// </summary>
        private IList<PrizeGridItemData> _prizes = new List<PrizeGridItemData>();

        public Slot278PrizeGridDataProvider(IResponseProvider<SpinResponse> response, ISlot278Config config)
        {
            _response = response;
            _config = config;
        }

        public IList<PrizeGridItemData> GetUpdatedValues(bool update)
        {
            // Rebuilds when asked, or whenever the cache is empty; a zero-size grid therefore
            // rebuilds on every call.
            if (update || _prizes.Count == 0)
            {
                var current = _response.Current;
                // Bet times lines: bet 2 with 20 lines gives 40 at each position; 0 without a
                // current response.
                var prize = current == null ? 0 : current.Bet.Value * current.LinesCount;
                // One item per cell: a 5 by 3 field gives positions 0 to 14, each with Jackpot -1.
                _prizes = Enumerable.Range(0, _config.ReSpinSlotSize.Width * _config.ReSpinSlotSize.Height)
                    .Select(position => new PrizeGridItemData { Position = position, Jackpot = -1, Value = prize })
                    .ToList();
            }

            return _prizes;
        }

        public IList<PrizeGridItemData> GetIcons(bool onlyNew)
        {
            // Positions taken by icons in the previous response; empty when onlyNew is false, so
            // nothing is filtered.
            var previous = onlyNew ? GetIconsOf(_response.Previous).Select(x => x.Position).ToList() : new List<int>();
            return GetIconsOf(_response.Current).Where(x => !previous.Contains(x.Position)).ToList();
        }

        private IEnumerable<PrizeGridItemData> GetIconsOf(SpinResponse response)
        {
            var respin = _config.RespinConfig;
            var prizes = GetUpdatedValues(false);
            // Starts at ReelOffset so base reels before the field are skipped; a null response
            // yields nothing. The method is an iterator, so it runs only when enumerated.
            for (int reel = respin.ReelOffset; response != null && reel < response.ViewReels.Count; reel++)
            {
                for (int line = 0; line < response.ViewReels[reel].Count; line++)
                {
                    var iconId = response.ViewReels[reel][line];
                    if (!_config.ScatterRespinIds.Contains(iconId))
                    {
                        continue;
                    }

                    var position = line * _config.ReSpinSlotSize.Width + reel - respin.ReelOffset;
                    // A position without a prize item falls back to Jackpot -1 and Value 0.
                    var prize = prizes.FirstOrDefault(x => x.Position == position);
                    yield return new PrizeGridItemData
                    {
                        Position = position,
                        Jackpot = prize?.Jackpot ?? -1,
                        Value = prize?.Value ?? 0,
                        Gold = iconId == respin.YellowSnowHouseId
                    };
                }
            }
        }
    }
}
