/*
 * Serializable wrapper around one integer id of the next feature.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class FreeSpinFeaturesNextFeature
    {
        public int NextFeatureId { get; set; }
    }
}
