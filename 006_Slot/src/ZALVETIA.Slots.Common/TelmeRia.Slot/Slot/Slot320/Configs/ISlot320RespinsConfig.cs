using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.Configs
{
    /// <summary>
    /// Respins config.
    /// </summary>
    public interface ISlot320RespinsConfig
    {
        /// <summary>
        /// Respins column count.
        /// </summary>
        int ColumnCount { get; set; }

        /// <summary>
        /// Respins rows count.
        /// </summary>
        int RowsCount { get; set; }

        /// <summary>
        /// Respins last reel id.
        /// </summary>
        int LastReSpinReelId { get; set; }

        /// <summary>
        /// Bonus reel respin stop delay.
        /// </summary>
        int BonusReelStopDelay { get; set; }

        /// <summary>
        /// Change speed duration;.
        /// </summary>
        int ChangeSpeedDuration { get; set; }

        /// <summary>
        /// Bonus reel spin speed, rps.
        /// </summary>
        int BonusSpinSpeed { get; set; }

        /// <summary>
        /// Respins wheel id.
        /// </summary>
        string RespinsWheelId { get; set; }

        /// <summary>
        /// State to animation rotation mapping.
        /// </summary>
        IDictionary<int, string> StateToBonusWheelAnimStateMapping { get; set; }

        /// <summary>
        /// State to static rotation mapping.
        /// </summary>
        IDictionary<int, string> StateToBonusWheelStaticStateMapping { get; set; }
        
        /// <summary>
        /// FreeSpins fake reels indexes.
        /// </summary>
        List<List<int>> ReSpinsFakeReels { get; set; }
    }
}
