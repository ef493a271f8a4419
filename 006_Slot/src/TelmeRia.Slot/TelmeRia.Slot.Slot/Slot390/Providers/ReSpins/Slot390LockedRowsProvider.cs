/*
 * Builds the locked-row state for the re-spin grid from milestone progress, and answers whether a
 * grid position lies in a locked row. GetLockedRows turns threshold ids 2 to 6 into row models
 * whose ids are shifted by 3 (5 to 9). IsIconUnderLockedZone reads those models from the current
 * spin response, or from the start-game response when the spin response or its list is null. It
 * maps each id back to a grid row as |id − 8|.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    public class Slot390LockedRowsProvider : ISlot390LockedRowsProvider
    {

        /// <summary>
        /// Shifted row id that lands on grid row 0: id 8 gives |8−8| = 0 and id 5 gives row 3.
        /// </summary>
        private const int LockedZoneMaxId = 8;

        private const int MinRowId = 2;

        private const int MaxRowId = 6;

        /// <summary>
        /// Shifted id 9 (threshold id 6) has no grid row and is skipped when testing icon
        /// positions.
        /// </summary>
        private const int TopWheelId = 9;

        /// <summary>
        /// Positions in columns with X below 5 are never treated as locked.
        /// </summary>
        private const int LockedZoneMinPosX = 5;

        /// <summary>
        /// When the current milestone id equals 6, every counter is forced to 0, so all rows come
        /// out unlocked.
        /// </summary>
        private const int AllRowsAndWheelUnlockedId = 6;

        private const int RowIntegrationOffset = 3;

        private const string ReSpinRowThresholds = "ReSpinRowThresholds";

        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        
        public Slot390LockedRowsProvider(IResponseProvider<Slot390MaasSpinModel> responseProvider, IResponseProvider<Slot390StartGameModel> startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public List<Slot390LockedRowsModel> GetLockedRows(Dictionary<string, List<Slot390MilestoneConfig>> milestonesConfiguration, Slot390MilestoneBowlProgressionModel respinRowMileStone)
        {
            var lockedRows = new List<Slot390LockedRowsModel>();

            var respinRowThresholds = new List<Slot390MilestoneConfig>();
            // TryGetValue replaces the pre-built list. A missing key leaves the result empty.
            var milestonesThresholdsExists = milestonesConfiguration.TryGetValue(ReSpinRowThresholds, out respinRowThresholds);

            if (milestonesThresholdsExists)
            {
                // Only threshold ids 2 to 6 inclusive produce rows; all other ids are dropped.
                respinRowThresholds
                    .Where(r => r.Id >= MinRowId && r.Id <= MaxRowId)
                    .ToList()
                    .ForEach(r =>
                        {
                            var respinRowMileStoneTotal = respinRowMileStone.Total;
                            // The counter is the progress still needed. With threshold 50 and
                            // total 35 the counter is 15 and the row is locked; with total 60 it
                            // is −10, so the row is unlocked with counter 0.
                            var counter = r.Threshold - respinRowMileStoneTotal;
                            
                            if (respinRowMileStone.CurrentMilestoneId == AllRowsAndWheelUnlockedId)
                            {
                                counter = 0;
                            }
                            
                            var lockedRow = new Slot390LockedRowsModel()
                            {
                                IsLocked = counter > 0,
                                Counter = counter > 0 ? counter : 0,
                                Id = r.Id + RowIntegrationOffset
                            };

                            lockedRows.Add(lockedRow);
                        }
                    );
            }

            return lockedRows;
        }

        /// <summary>
        /// Determines if an icon position at the given x,y coordinates has any locked rows 
        /// </summary>
        /// <param name="icon">Current Icon</param>
        /// <returns>True if the current icon is under one row locked area, returns false if not</returns>
        public bool IsIconUnderLockedZone(Point icon)
        {
            var lockedRows = _responseProvider.Current?.LockedRows ?? _startGameResponseProvider.Current?.LockedRows;
            
            if (lockedRows.IsNullOrEmpty())
            {
                return false;
            }
            
            if (icon.X < LockedZoneMinPosX)
            {
                return false;
            }
            
            foreach (var row in lockedRows)
            {
                if(row.Id == TopWheelId)
                    continue;

                // Example: id 5 gives grid row 3 and id 7 gives grid row 1.
                var currentRowIndex = Math.Abs(row.Id - LockedZoneMaxId);
                
                // A position counts only when its row is still locked; the first such match
                // returns true.
                if (icon.Y == currentRowIndex && row.IsLocked)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
