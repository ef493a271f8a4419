/*
 * Base for scroll item lists that holds display names, the selected index, and a visible count
 * each subclass fixes.
 */
using System;

namespace Slots.Common.Infra
{
	public abstract class AbstractScrollItemsContent : IScrollItemsContent
	{
		public int ActiveIndex { get; set; }
		public string[] Names { get; }
		public abstract int MaxVisibleCount { get; }

		protected AbstractScrollItemsContent(string[] names)
		{
			Names = names;
		}

		protected void Initialize(string[] contents, string startName)
		{
			if (string.IsNullOrEmpty(startName))
			{
				// With no start name the middle is picked. For example, 5 items gives
				// Math.Round(2.5) = 2 under banker's rounding. An unmatched name leaves
				// ActiveIndex unchanged.
				ActiveIndex = (int)Math.Round(contents.Length * 0.5);
				return;
			}

			for (int i = 0; i < contents.Length; i++)
				if (startName == contents[i])
				{
					ActiveIndex = i;
					break;
				}
		}
	}
}
