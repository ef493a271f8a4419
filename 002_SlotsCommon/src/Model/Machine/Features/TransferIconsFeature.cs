/*
 * Holds reels as nested integer lists together with transfer messages.
 */
#pragma warning disable 1591
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class TransferIconsFeature
    {
        public List<List<int>> ViewReels { get; set; }
        public IList<TransferIconMessage> TransferIconsMessages { get; set; }
    }
    
    /// <summary>
    /// Each message gives a source position, a destination position and an integer pay value.
    /// </summary>
    public class TransferIconMessage
    {
        public int SourcePosition { get; set; }
        public int DestinationPosition { get; set; }
        public int PayValue { get; set; }
    }
}
#pragma warning restore 1591
