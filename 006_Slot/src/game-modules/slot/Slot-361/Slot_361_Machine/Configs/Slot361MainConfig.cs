/*
 * Bundles this slot's config objects with their built-in defaults. Load leaves them untouched, so
 * the JSON it receives has no effect.
 */
using TelmeRia.Shared.Slot.Config;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot361.Configs
{
    public class Slot361MainConfig : ICustomGameConfig
    {
        /// <summary>
        /// The private setters mean only this class can replace these objects, but their contents
        /// stay mutable.
        /// </summary>
        public Slot361IconsConfig Icons { get; private set; } = new Slot361IconsConfig();
        public Slot361ParamsConfig ParamsConfig { get; private set; } = new Slot361ParamsConfig();
        public Slot361AnticipationConfig AnticipationConfig { get; private set; } = new Slot361AnticipationConfig();
        public Slot361FakeReelsConfig FakeReelsConfig { get; private set; } = new Slot361FakeReelsConfig();
        public Slot361JackpotConfig JackpotConfig { get; private set; } = new Slot361JackpotConfig();

        public void Load(JObject json)
        {
        }
    }
}
