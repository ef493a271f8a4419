/*
 * Replaces each character that is not an ASCII letter with "?", so "ab1 c" becomes "ab??c".
 */
using System.Text.RegularExpressions;

namespace Slots.Common.Helpers
{
	public class TextValidator : ITextValidator
	{
		public string InvalidateText(string input)
		{
			return Regex.Replace(input, "[^a-zA-Z]", "?");
		}
	}
}
