/*
 * Maps a route string to an untyped DTO object through GetDto.
 */
namespace TelmeRia.Shared.Maas.Request
{
    public interface IMaasRequestDtoProvider
    {
        object GetDto(string route);
    }
}
