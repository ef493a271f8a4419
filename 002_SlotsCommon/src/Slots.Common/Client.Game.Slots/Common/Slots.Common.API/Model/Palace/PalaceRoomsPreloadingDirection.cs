/*
 * Preloading direction for palace rooms; After is first and so is the default value 0.
 */
namespace Slots.Common.API.Model.Palace
{
    public enum PalaceRoomsPreloadingDirection
    {
        After,
        Before
    }
}
