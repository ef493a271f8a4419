/*
 * Icon enumerator whose win-index mapping ignores positions outside the base class's reel and line
 * bounds.
 */
using ReelsEngine;
using System;

namespace TelmeRia.Slot.Slot.Slot355.Features
{
	internal class Slot355IconEnumerator : DefaultIconEnumerator
	{
		public Slot355IconEnumerator(int reelCount, int lineCount) : base(reelCount, lineCount)
		{
		}

		public override void SetMappedWinIndex(int reel, int line, uint enumerationId)
		{
			// When the base class throws IndexOutOfRangeException, that win index is skipped
			// silently.
			try
			{
				base.SetMappedWinIndex(reel, line, enumerationId);
			}
			catch(IndexOutOfRangeException){}
		}
	}
}
