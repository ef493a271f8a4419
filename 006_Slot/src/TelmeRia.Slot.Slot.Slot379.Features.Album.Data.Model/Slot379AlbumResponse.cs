/*
 * Shapes the server reply that describes the whole album: which page is current and, for each
 * page, its pick price, the rewards behind its icons and the reward for completing it. These
 * classes are property bags only.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model
{
    public class Slot379AlbumResponse
    {
        public AlbumData album { get; set; }
    }

    public class AlbumData
    {
        public int currentPage { get; set; }

        public List<AlbumPage> pages { get; set; }
    }

    public class AlbumPage
    {
        public int pageId { get; set; }

        public int pickPrice { get; set; }

        /// <summary>
        /// The popup matches each icon to an item control by its position together with this page's
        /// id.
        /// </summary>
        public List<AlbumIcon> icons { get; set; }

        public AlbumPageReward pageReward { get; set; }
    }

    public class AlbumIcon
    {
        public int position { get; set; }

        public AlbumIconReward reward { get; set; }

        public double avgBet { get; set; }
    }

    public class AlbumIconReward
    {
        public string type { get; set; }

        public double value { get; set; }
    }

    public class AlbumPageReward
    {
        public string name { get; set; }

        /// <summary>
        /// The popup shows spins and rounds from this value as the page's award texts.
        /// </summary>
        public Value value { get; set; }
    }

    public class Value
    {
        public int freeSpinModeId { get; set; }

        public int spins { get; set; }

        public int rounds { get; set; }
    }
}
