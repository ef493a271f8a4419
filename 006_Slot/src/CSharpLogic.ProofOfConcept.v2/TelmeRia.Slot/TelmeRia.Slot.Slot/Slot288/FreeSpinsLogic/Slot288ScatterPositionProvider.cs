/*
 * Collects the icon indexes of every scatter win line in the current response, without removing
 * duplicates.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot288.FreeSpinsLogic;

[UsedImplicitly]
public class Slot288ScatterPositionProvider
{
	private readonly IResponseProvider<SpinResponse> _responseProvider;

	public Slot288ScatterPositionProvider(IResponseProvider<SpinResponse> responseProvider)
	{
		_responseProvider = responseProvider;
	}

	public IEnumerable<int> GetScatterPositions()
	{
		// An index that appears in two scatter lines is returned twice. The query is lazy and
		// reads the current response each time it is enumerated.
		return _responseProvider.Current.WinLines.Where(i => i.IsScatter)
			.SelectMany(i => i.IconsIndexes);
	}
}
