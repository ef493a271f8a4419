/*
 * Response contract exposing free-spin data as a read-only FreeSpinsDto.
 */
namespace TelmeRia.Shared.Maas.Api.Dto.FreeSpin
{
    public interface IFreeSpinInfoContainableResponse
    {
        FreeSpinsDto FreeSpins { get; }
    }
}
