/*
 * Describes scrollable content by its names, its visible capacity and a settable active index.
 */
namespace Slots.Common.Infra
{
    public interface IScrollItemsContent
    {
        int MaxVisibleCount { get; }
        int ActiveIndex { get; set; }
        string[] Names { get; }
    }
}
