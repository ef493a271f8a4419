/*
 * Remote calls for slot 379: start game, spin with a bet token and request guid, free spin, and
 * the album get and pick calls. Every call except start game takes a request guid, and album pick
 * also sends an int index and page.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;

namespace TelmeRia.Slot.Slot.Slot379.Api
{
    public interface ISlot379MaasApi
    {
        public Task<Slot379MaasStartGameResponse> StartGameAsync();
        public Task<Slot379MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
        public Task<Slot379MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        public Task<Slot379AlbumResponse> AlbumGetAsync(string requestGuid);
        public Task<Slot379AlbumPickResponse> AlbumPickAsync(int index, int page, string requestGuid);
    }
}
