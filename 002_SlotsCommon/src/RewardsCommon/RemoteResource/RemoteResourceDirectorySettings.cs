/*
 * Shared constants for building directory names from resource names. The regex matches each run of
 * characters that are not ASCII letters or digits.
 */
using System.Text.RegularExpressions;

namespace Slots.Common.RemoteResource
{
	public static class RemoteResourceDirectorySettings
	{
		public static readonly Regex RegexSpecialSymbolsClear = new Regex("[^a-zA-Z0-9]+", RegexOptions.Compiled);

		public static readonly string DirectorySeparatorCharReplacement = "_";

		public static readonly string DirectorySeparator = "/";
	}
}
