/*
 * Serializable pair of integers, a From value and a To value.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class MappingItem
    {
        public int From { get; set; }
        public int To { get; set; }
    }
}
