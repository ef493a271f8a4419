/*
 * Request body for an album pick, carrying the chosen position and album page along with the base
 * spin-request fields.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Dto
{
    public class Slot379PickAlbumRequestDto : DefaultMaasSpinRequestBase
    {
        public int pickPosition { get; set; }

        public int albumPage { get; set; }
    }
}
