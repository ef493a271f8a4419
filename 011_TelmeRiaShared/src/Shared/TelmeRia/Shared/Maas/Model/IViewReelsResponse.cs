/*
 * Exposes the view reels as a read-only nested List<List<int>>.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Model
{
    public interface IViewReelsResponse
    {
        List<List<int>> ViewReels { get; }
    }
}
