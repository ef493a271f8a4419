/*
 * Marks a response that carries a settable first-open feature.
 */
namespace TelmeRia.Shared.Slot.FirstOpen.Dto
{
    public interface IFirstOpenResponse
    {
        FirstOpenFeature FirstOpenFeature { get; set; }
    }
}
