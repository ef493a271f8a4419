/*
 * Configuration tree for collectibles: the response lists albums, each album lists sets, and each
 * set lists cards. Children also carry their parent's id (SetId on Card, AlbumId on Set), and
 * nothing here checks that against the list that contains them. Group is not nested in that tree;
 * a set refers to one only through GroupId.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class CollectiblesConfigResponse
    {
        public List<Album> Albums { get; set; }
    }

    public class Card
    {
        public int Id { get; set; }
        public int SetId { get; set; }
        public string Name { get; set; }
        public int Rareness { get; set; }
        public bool IsTradable { get; set; }
        public int MachineId { get; set; }
        public string DidYouKnow { get; set; }
        public string Type { get; set; }
    }

    public class Set
    {
        public int Id { get; set; }
        public int AlbumId { get; set; }
        public string ImageUrl { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A long timestamp whose unit this class does not fix.
        /// </summary>
        public long ExpirationTs { get; set; }
        public List<Card> Cards { get; set; }
        public string TitleLogoUrl { get; set; }
        public string BackgroundUrl { get; set; }
        public int CardFrameColor { get; set; }
        public double BasicReward { get; set; }
        public double ExpiredReward { get; set; }
        public string Description { get; set; }
        public int ExternalBundleId { get; set; }
        public int GroupId { get; set; }
        public bool Extra { get; set; }
    }

    public class Album
    {
        public int Id { get; set; }
        public List<Set> Sets { get; set; }
    }

    public class Group
    {
        public int Id { get; set; }
        public int Order { get; set; }
        public bool Opened { get; set; }
    }
}
