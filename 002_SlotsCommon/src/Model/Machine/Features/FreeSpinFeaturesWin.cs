/*
 * Serializable wrapper around one long feature win amount.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class FreeSpinFeaturesWin
    {
        public long FeatureWin { get; set; }
    }
}
