/*
 * Response contract carrying power-spin data and the next route, both settable.
 */
namespace TelmeRia.Shared.Maas.Api.Dto.PowerPlay
{
    public interface IPowerPlayInfoContainableResponse
    {
        PowerPlayDto PowerSpin { get; set; }
        NextRouteModel Route { get; set; }
    }
}
