/*
 * Snapshot of four memory counters in bytes. It can be compared with the current static
 * PerformanceCollector values and printed in megabytes.
 */
using Monosyne.Ext;
using Monosyne.Utils;


namespace Slots.Common.Utils.Memory
{
	public class PerformanceMemory
	{
		public int TextureMemory { get; set; }
		public int FreeTypeMemory { get; set; }
		public int AudioBufferMemory { get; set; }
		public int BinkMemory { get; set; }

		public bool IsSameWithPerformanceCollector()
		{
			// True only when all four counters equal the collector's current values.
			return PerformanceCollector.TextureMemory == TextureMemory &&
			       PerformanceCollector.BinkMemory == BinkMemory &&
			       PerformanceCollector.AudioBufferMemory == AudioBufferMemory &&
			       PerformanceCollector.FreeTypeMemory == FreeTypeMemory;
		}

		public override string ToString()
		{
			// BinkMemory is printed under the label Video and FreeTypeMemory under the label Font.
			return $"Texture: {$"{TextureMemory.BytesToMb()}"}, " +
			       $"Video: {$"{BinkMemory.BytesToMb()}"}, " +
			       $"Audio: {$"{AudioBufferMemory.BytesToMb()}"}, " +
			       $"Font: {$"{FreeTypeMemory.BytesToMb()}"}";
		}
	}
}
