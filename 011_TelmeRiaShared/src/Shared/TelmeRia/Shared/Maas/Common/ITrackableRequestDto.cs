/*
 * Request contract with a settable RequestTime kept as a string, not a DateTime.
 */
namespace TelmeRia.Shared.Maas.Common
{
    public interface ITrackableRequestDto
    {
        string RequestTime { get; set; }
    }
}
