/*
 * Read-only shapes for a promotion-wheel benefit: a numeric Id, an icon URL, and a label with a
 * title and text.
 */
namespace ZALVETIA.Common.UI.Model.PromotionWheel
{
    public interface IPromotionWheelBenefitInfo
    {
        long Id { get; }

        IPromotionWheelBenefitLabel Label { get; }
        string BenefitIconUrl { get; }
    }

    public interface IPromotionWheelBenefitLabel
    {
        string Title { get; }
        string Text { get; }
    }
}
