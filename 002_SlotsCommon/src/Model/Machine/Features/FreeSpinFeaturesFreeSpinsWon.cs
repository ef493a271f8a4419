/*
 * Serializable wrapper around one integer count of free spins won.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class FreeSpinFeaturesFreeSpinsWon
    {
        public int FreeSpinsWon { get; set; }
    }
}
