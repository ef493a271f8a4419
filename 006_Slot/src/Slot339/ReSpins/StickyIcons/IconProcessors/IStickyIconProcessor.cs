/*
 * Declares running the sticky icon animations for the given gold icon indexes, which can be
 * cancelled by token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors;

public interface IStickyIconProcessor
{
    Task RunIconAnimationsAsync(IEnumerable<IconIndex> goldIconIndexes, CancellationToken token);
}
