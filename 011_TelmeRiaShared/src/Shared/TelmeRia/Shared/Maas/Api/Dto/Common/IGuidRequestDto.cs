/*
 * Request DTO contract with a settable RequestGuid held as a string, not a Guid.
 */
namespace TelmeRia.Shared.Maas.Api.Dto
{
    public interface IGuidRequestDto
    {
        string RequestGuid { get; set; }
    }
}
