using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter;

namespace TelmeRia.Slot.Extensions
{
#pragma warning disable CS0618 // the progress bonuses still take the machine's scatter requestor
    public static class ScatterGameRequestorExtensions
    {
        /// <summary>Sends the scatter request of a bonus where the player chooses nothing (the first selection).</summary>
        public static Task<ScatterResponse> SendScatterRequestAsync(this IScatterGameRequestor requestor)
        {
            return requestor.SendScatterRequestAsync(0);
        }
    }
#pragma warning restore CS0618
}
