/*
 * A single-field request that carries the album id as a string, unlike the long album ids used in
 * the crafting requests.
 */
namespace Slots.Common.API.Model.Collectibles
{
    public class AlwaysWinMachineInfoRequest
    {
        public string albumId;
    }
}
