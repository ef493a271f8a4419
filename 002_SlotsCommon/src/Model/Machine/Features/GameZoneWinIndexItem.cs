/*
 * Serializable wrapper around one integer index.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class GameZoneWinIndexItem
    {
        public int Index { get; set; }
    }
}
