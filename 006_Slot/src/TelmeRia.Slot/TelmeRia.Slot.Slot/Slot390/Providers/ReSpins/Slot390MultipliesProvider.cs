/*
 * Answers multiplier queries for the re-spin grid. It reads the current spin response, and falls
 * back to start-game data for green multipliers. Green multipliers carry position strings of the
 * form "P_x_y": ToPoint parses them, and the position lookups rebuild the same string from a
 * Point. Row multipliers are a dictionary from row id to multiplier. Positions are turned into row
 * ids the same way as for locked rows: from column 5 onward rows count down from 8, and earlier
 * columns use Y + 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    public class Slot390MultipliesProvider : ISlot390MultipliesProvider
    {
        
        /// <summary>
        /// Neutral value returned when there are no row multipliers or the row has no entry.
        /// </summary>
        private const int NoMultiplier = 1;
        
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        
        private const int OffsetY = 1;
        
        private const int MinPosX = 5;
        
        private const int MaxRowId = 8;

        public Slot390MultipliesProvider(IResponseProvider<Slot390MaasSpinModel> responseProvider,
            IResponseProvider<Slot390StartGameModel> startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public int GetDefaultMultiplier(int iconId)
        {
            // The start-game response must be present here. The result is the first prize of the
            // matching paytable entry, and 0 when the icon or its prizes are absent.
            var paytableItem = _startGameResponseProvider.Current.PayTable.FirstOrDefault(x => x.id == iconId);
            return paytableItem?.prizes.FirstOrDefault() ?? default;
        }
        
        public List<Point> GetGreenMultiplierIconPositions() 
        {
            var multipliers = GetGreenMultipliers();

            return multipliers.IsNullOrEmpty() ? new List<Point>() : multipliers.Select(x => ToPoint(x.Position)).ToList();
        }

        public int GetGreenMultiplierForPosition(Point position)
        {
            var multipliers = GetGreenMultipliers();

            // Matching is by exact string, so (6, 2) is looked up as "P_6_2". The result is 0 when
            // nothing matches.
            return multipliers.IsNullOrEmpty() ? default : multipliers.FirstOrDefault(p => p.Position.Equals($"P_{position.X}_{position.Y}"))?.Multiplier ?? default;
        }

        public int GetDestinationRowId(Point position)
        {
            // This returns 0 unless the spin response holds row multipliers, even when green
            // multipliers exist.
            if (GetMultipliersByRow().IsNullOrEmpty())
            {
                return default;
            }
            
            var multipliers = GetGreenMultipliers();
            
            return multipliers.IsNullOrEmpty()
                ? default
                : multipliers.FirstOrDefault(p => p.Position.Equals($"P_{position.X}_{position.Y}"))?.Row ?? default;
        }

        public Dictionary<int, int> GetMultipliersByRow(bool isRecovery = false)
        {
            // Recovery reads start-game data. Otherwise only the spin response is used, with no
            // fallback, so the result may be null.
            if (isRecovery) return _startGameResponseProvider.Current?.RowMultipliers;
            return _responseProvider.Current?.RowMultipliers;
        }

        public int GetRowMultiplierForIconPosition(Point position)
        {
            var rowMultipliers = GetMultipliersByRow();
            if (!rowMultipliers.IsNullOrEmpty())
            {
                // Example: (6, 2) gives |2−8| = 6; (3, 2) gives 2 + 1 = 3.
                var rowId = position.X >= MinPosX
                    ? Math.Abs(position.Y - MaxRowId)
                    : position.Y + OffsetY;
                if (rowMultipliers.TryGetValue(rowId, out var val))
                {
                    return val;
                }
            }

            return NoMultiplier;
        }
        
        public bool AnyMultiplier()
        {
            return !GetGreenMultipliers().IsNullOrEmpty();
        }

        public List<Slot390GreenMultiplierDto> GetGreenMultipliers()
        {
            return _responseProvider.Current?.GreenMultipliers ?? _startGameResponseProvider.Current?.GreenMultipliers;
        }
        
        private Point ToPoint(string position)
        {
            // "P_6_2" splits into "P", "6" and "2". int.Parse throws FormatException on a
            // malformed part.
            var arr = position.Split('_');
            var x = int.Parse(arr[1]);
            var y = int.Parse(arr[2]);
            
            return new Point(x, y);
        }
    }
}
