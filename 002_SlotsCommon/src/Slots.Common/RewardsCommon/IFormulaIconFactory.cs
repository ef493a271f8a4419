/*
 * Icon factory for SKUs that combines icon creation, SKU compatibility and text notation. It adds
 * read-only flags for shortened display, contained text and configured text length.
 */
namespace Slots.Common.RewardsCommon
{
    public interface IFormulaIconFactory : ISkuIconsFactory, ISkuCompatibleType, ITextNotation
    {
        bool IsShortened { get; }
        bool IsContainsText { get; }
        bool IsTextLengthConfigured { get; }
        
    }
}
