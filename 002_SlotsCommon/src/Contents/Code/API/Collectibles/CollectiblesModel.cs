/*
 * Collectibles state and reward payloads. CollectiblesModel bundles what one collection event
 * granted: the cards, with newly gained ones listed separately, and the package id. It also holds
 * per-album and per-set bonus values with bundle ids and the ids of finished set groups, tagged
 * with a trigger type and a request id. ActiveAlbumState describes the current album as sets of
 * collected cards, each card with a count and a new flag, plus the active groups, the restart
 * count and a start timestamp. The story response lists video entries, each with its URLs and a
 * description.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class CollectiblesModel
    {
        public List<AlbumPayload> albumPayloads { get; set; }
        public List<SetGroupPayload> finishedSetGroups { get; set; }
        public List<SetPayload> setPayloads { get; set; }
        public CardPayload cardPayload { get; set; }
        public string triggerType { get; set; }
        public string requestId { get; set; }
    }

    public class CardPayload
    {
        public List<int> cards { get; set; }
        public List<int> newCards { get; set; }
        public int cardPackageId { get; set; }
    }

    public class AlbumPayload
    {
        public int albumId { get; set; }
        public double bonusValue { get; set; }
        public long externalBundleId { get; set; }
    }

    public class SetPayload
    {
        public int setId { get; set; }
        public double bonusValue { get; set; }
        public long externalBundleId { get; set; }
    }

    public class SetGroupPayload
    {
        public int setGroupId { get; set; }
    }

    /// <summary>
    /// One string rather than a list, so several card ids must be joined into it before sending.
    /// </summary>
    public class CollectiblesSeenCardsRequest
    {
        public string card_ids;
    }

    public class CollectedCard
    {
        public int Id { get; set; }
        public int Count { get; set; }
        public bool IsNew { get; set; }
    }

    public class CollectedSet
    {
        public int Id { get; set; }
        public List<CollectedCard> Cards { get; set; }
        public bool Extra { get; set; }
    }

    public class ActiveAlbumState
    {
        public int Id { get; set; }
        public List<CollectedSet> Sets { get; set; }
        public List<int> ActiveGroups { get; set; }
        public int RestartCount { get; set; }
        public long StartTs { get; set; }
    }

    public class StoryInfoResponse
    {
        public List<StoryVideoInfo> StoryInfo { get; set; }
    }

    public class StoryVideoInfo
    {
        public int Id { get; set; }
        public string VideoUrl { get; set; }
        public string ThumbnailUrl { get; set; }
        public string PreviewUrl { get; set; }
        public string Description { get; set; }
    }
}
