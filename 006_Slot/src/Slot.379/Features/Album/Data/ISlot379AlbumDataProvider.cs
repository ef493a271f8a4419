/*
 * Supplies slot 379 album data: a read-only watermark count plus album get and pick calls, where
 * pick takes an index and a page.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Data
{
    public interface ISlot379AlbumDataProvider
    {
        int WatermarksCount { get; }
        public Task<Slot379AlbumResponse> AlbumGetAsync();
        public Task<Slot379AlbumPickResponse> AlbumPickAsync(int index, int page);
    }

    /// <summary>
    /// None is the first member, so it is the default value, and it has no Value attribute. Each of
    /// the other five carries a string, for example Coins carries "CREDIT_PRIZE".
    /// </summary>
    public enum Slot379AlbumRewardType
    {
        None,
        [Value("AWARD_ALL")]
        AwardAll,
        [Value("PICK_AGAIN")]
        PickAgain,
        [Value("CREDIT_PRIZE")]
        Coins,
        [Value("CREDIT_PRIZE_MULTIPLIER")]
        CoinsMultiplied,
        [Value("CREDIT_PRIZE_AWARD_ALL")]
        CoinsMultipliedAwardAll
    }
}
