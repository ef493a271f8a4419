/*
 * Wraps the list of scatter upgrade entries sent with the start-game and re-spin replies.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin
{
    [UsedImplicitly]
    public class Slot336ScatterUpgradeDto
    {
        public List<Slot336ScatterUpgradeInfo> ScatUpgradePayloadInfos { get; set; }
    }
}
