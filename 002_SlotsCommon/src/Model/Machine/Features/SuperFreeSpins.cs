/*
 * A serializable model with a single boolean property; warnings about missing XML docs are turned
 * off around it.
 */
#pragma warning disable 1591
using System;
using SimpleJSON;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class SuperFreeSpins
    {
        public bool superFreeSpinsAppear { get; set; }
    }
}
#pragma warning restore 1591
