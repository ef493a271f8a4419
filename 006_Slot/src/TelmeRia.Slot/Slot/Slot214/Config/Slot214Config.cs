using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// The custom config of slot 214: durations and delays (ms) of its progress, fly, walking wild and free spins
    /// counter animations. The values given in the slot's config replace these.
    /// </summary>
    public class Slot214Config : ICustomGameConfig
    {
        public int ProgressAnimationDuration { get; set; } = 500;

        public int FlyAnimationDuration { get; set; } = 700;

        public int MoveToCollideDuration { get; set; } = 500;

        public int AfterPopupDelay { get; set; } = 500;

        public int BeforeIconReplaceDelay { get; set; } = 300;

        public int AdditionalAnimationsDelay { get; set; } = 500;

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.CreateDefault().Populate(reader, this);
            }
        }
    }
}
