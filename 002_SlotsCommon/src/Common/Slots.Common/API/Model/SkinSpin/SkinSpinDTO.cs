/*
 * Mirrors the skin-spin state payload: the id of the active skin, and each owned skin with its id,
 * claimed flag and reward timestamp.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.SkinSpin
{
    public class SkinSpinDTO
    {
        public int ActiveSkin { get; set; }
        public IList<SkinDTO> OwnedSkins { get; set; }
    }

    public class SkinDTO
    {
        public int Id { get; set; }
        public bool Claimed { get; set; }
        public long RewardTs { get; set; }
    }
}
