namespace TelmeRia.Shared.Slot.Components
{
    using System.IO;
    using Monosyne;
    using Monosyne.Content;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using TelmeRia.Content;

    /// <summary>
    /// Loads the json files of a machine: from the machine's content (game{id}_common), or from the content
    /// manager given; a key names the part of the file that is read.
    /// </summary>
    public class SlotConfigLoadingController : ISlotConfigLoadingController
    {
        private const string GameCommonPattern = "game{0}_common";

        private readonly Game _game;

        public SlotConfigLoadingController(Game game)
        {
            _game = game;
        }

        public T LoadJsonFromFile<T>(int subGameId, string fileName, string key)
        {
            var json = LoadJsonFromFile(subGameId, fileName)?[key];
            return json == null ? default(T) : json.ToObject<T>();
        }

        public JObject LoadJsonFromFile(int subGameId, string fileName)
        {
            using var contentManager = CompositeContentManager.Build(_game, null, string.Format(GameCommonPattern, subGameId), true);
            return LoadJsonFromFile(contentManager, fileName);
        }

        public JObject LoadJsonFromFile(IContentManager contentManager, string fileName)
        {
            var stream = contentManager?.OpenStream(fileName);
            if (stream == null)
                return null;

            using var reader = new StreamReader(stream);
            return JsonConvert.DeserializeObject<JObject>(reader.ReadToEnd());
        }
    }
}
