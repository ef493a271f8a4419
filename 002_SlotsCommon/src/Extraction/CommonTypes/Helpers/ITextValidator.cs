/*
 * Takes input text and returns a string from InvalidateText; implementations decide how the text
 * is transformed.
 */
namespace Slots.Common.Helpers
{
    public interface ITextValidator
    {
        string InvalidateText(string input);
    }
}
