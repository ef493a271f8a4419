using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot205
{
    /// <summary>
    /// Custom configuration class for the SuperFrogs machine.
    /// </summary>
    public class Slot205Config : Shared.Slot.Config.ICustomGameConfig
    {
        public int BugShakeProbability { get; private set; }

        /// <summary>
        ///     Gets or sets time in milliseconds between the stop of reels and display the popup.
        /// </summary>
        public int DelayBeforeStartNudging { get; private set; }

        /// <summary>
        ///     Gets or sets time in milliseconds between the start of yee::pew nudging and display the popup.
        /// </summary>
        public int DelayBeforeShowPopup { get; private set; }

        /// <summary>
        ///     Gets or sets general delay before popup is displayed.
        /// </summary>
        public int DelayAfterShowPopup { get; private set; }

        /// <summary>
        ///     Gets or sets time in milliseconds between the start of yee::pew nudging and display the short win.
        /// </summary>
        public int DelayBeforeShortAnim { get; private set; }

        /// <summary>
        ///     Gets or sets time in milliseconds between the start of yee::pew nudging and display the short win animation.
        /// </summary>
        public int DelayBeforeLongAnim { get; private set; }

        /// <summary>
        ///     Gets or sets number of milliseconds to take for one cell movement.
        /// </summary>
        public int SingleMoveDuration { get; private set; }

        /// <summary>
        ///     Gets or sets time in milliseconds to display falling symbols.
        /// </summary>
        public int BugFallDuration { get; private set; }

        /// <summary>
        ///     Gets or sets time in milliseconds to display :yee::pew nudging.
        /// </summary>
        public int NudgingDuration { get; private set; }

        /// <summary>
        ///     Gets or sets configuration for the special Slot 205 Feature Panel.
        /// </summary>
        public Slot205FeaturePanelConfig SlotFeaturePanelConfig { get; private set; }

        public void Load(JObject json)
        {
            BugShakeProbability = JsonUtils.ReadInt(json, "bugShakeProbability", 15);
            DelayBeforeStartNudging = JsonUtils.ReadInt(json, "delayBeforeStartNudging", 1500);
            DelayBeforeShowPopup = JsonUtils.ReadInt(json, "delayBeforeShowPopup", 2000);
            DelayAfterShowPopup = JsonUtils.ReadInt(json, "delayAfterShowPopup", 4700);
            DelayBeforeShortAnim = JsonUtils.ReadInt(json, "delayBeforeShortAnim", 200);
            DelayBeforeLongAnim = JsonUtils.ReadInt(json, "delayBeforeLongAnim", 850);
            SingleMoveDuration = JsonUtils.ReadInt(json, "singleMoveDuration", 500);
            BugFallDuration = JsonUtils.ReadInt(json, "bugFallDuration", 1000);
            NudgingDuration = JsonUtils.ReadInt(json, "nudgingDuration", 1333);
            SlotFeaturePanelConfig = JsonUtils.ReadObject(json, "slotFeaturePanel", () => new Slot205FeaturePanelConfig());
        }
    }
}
