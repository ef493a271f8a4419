using SmartContent.Common.Items;

namespace SmartContent.Common.Layouts
{
    /// <summary>
    /// Smart content arranged by an <see cref="Providers.ISmartContentLayoutProvider"/>: an item whose node holds the laid out content.
    /// </summary>
    public interface ISmartContentLayout : ISmartContentItem
    {
    }
}
