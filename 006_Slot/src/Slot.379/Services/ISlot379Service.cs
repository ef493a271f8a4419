/*
 * Slot 379 calls: start game, spin with a long bet amount, free spin with a request guid, and
 * album get and pick. Unlike the api, the album methods here take no request guid, which matches
 * the album data provider's signatures.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;

namespace TelmeRia.Slot.Slot.Slot379.Services
{
    public interface ISlot379Service
    {
        public Task<Slot379MaasStartGameResponse> StartGameAsync();
        public Task<Slot379MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
        public Task<Slot379MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
        public Task<Slot379AlbumResponse> AlbumGetAsync();
        public Task<Slot379AlbumPickResponse> AlbumPickAsync(int index, int page);
    }
}
