/*
 * Option interfaces for reward text: white or yellow text colour, short or long notation, and any
 * Color for values.
 */
namespace Slots.Common.RewardsCommon
{
    using Monosyne;

    public interface ITextColorOption
    {
        void SetTextWhite();
        void SetTextYellow();
    }

    public interface ITextNotation
    {
        void SetShortText();

        void SetLongText();
    }

    public interface IValueColorOption
    {
        void SetValueColor(Color color);
    }
}
