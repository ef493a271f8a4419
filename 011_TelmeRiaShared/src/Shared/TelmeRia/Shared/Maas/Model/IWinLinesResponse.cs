/*
 * Exposes winning lines as a read-only List of Line.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Shared.Maas.Model
{
    public interface IWinLinesResponse
    {
        List<Line> WinLines { get; }
    }
}
