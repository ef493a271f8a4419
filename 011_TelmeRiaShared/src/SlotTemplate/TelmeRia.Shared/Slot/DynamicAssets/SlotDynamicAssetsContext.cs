namespace TelmeRia.Shared.Slot.DynamicAssets
{
    using Monosyne;
    using Monosyne.Scene.V3;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Slot.Scene;

    /// <summary>
    /// The slot's assets context: its asset key is the slot's id, the common assets' key is "common", and a sound is
    /// made from the slot scene's content (nothing is downloaded: the slot's assets come with the app).
    /// </summary>
    public class SlotDynamicAssetsContext : ISlotDynamicAssetsContext
    {
        private readonly Game _game;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;

        public SlotDynamicAssetsContext(Game game, ISlotSceneProvider slotSceneProvider, ICurrentSlotIdStorage currentSlotIdStorage)
        {
            _game = game;
            _slotSceneProvider = slotSceneProvider;
            _currentSlotIdStorage = currentSlotIdStorage;
        }

        public string CommonAssetsAssetKey => "common";

        public string AssetKey => "slot" + _currentSlotIdStorage.CurrentSlotId;

        public Task<SoundNode> GetSoundAsync(string soundName, bool isLooped, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var node = new SoundNode(_game, _slotSceneProvider.SlotScene.ContentManager);
            node.Player.Looping = isLooped;
            node.SoundName = soundName;
            node.Initialize();
            return Task.FromResult(node);
        }
    }
}
