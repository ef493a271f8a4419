namespace TelmeRia.Shared.Slot.Components.Jackpot.PanelBased
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Scene;
    using Monosyne.Scene.V3;

    /// <summary>
    /// Fills the jackpot panel from the panel node that the slot's config names: each jackpot of the data provider shows on
    /// the "jackpot_{index}" node whose index the mapping gives for its server id (its own id where it gives none), as
    /// <see cref="DefaultJackpotComponent"/> does on "jackpot_panel"; disposes the panel with the slot.
    /// </summary>
    public class ConfigurableProgressiveJackpotPanelComponent : SlotComponent
    {
        private readonly IJackpotDataProvider _dataProvider;
        private readonly IJackpotPanel<DefaultJackpotPanelItem> _panel;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly string _rootNodeId;
        private readonly Dictionary<int, int> _serverToArtIndex;

        public ConfigurableProgressiveJackpotPanelComponent(IJackpotDataProvider dataProvider,
            IJackpotPanel<DefaultJackpotPanelItem> panel, ISlotSceneProvider sceneProvider, string rootNodeId,
            Dictionary<int, int> serverToArtIndex)
        {
            _dataProvider = dataProvider;
            _panel = panel;
            _sceneProvider = sceneProvider;
            _rootNodeId = rootNodeId;
            _serverToArtIndex = serverToArtIndex ?? new Dictionary<int, int>();
        }

        public override void Initialize()
        {
            base.Initialize();
            var root = _sceneProvider.SlotScene.FindById<AbstractNode>(_rootNodeId);
            foreach (var jackpotItem in _dataProvider.Items)
            {
                var artIndex = _serverToArtIndex.TryGetValue(jackpotItem.Id, out var index) ? index : jackpotItem.Id;
                var view = root.FindById<ControlNode>($"jackpot_{artIndex}");
                var item = new DefaultJackpotPanelItem(jackpotItem, view, view.FindById<AbstractTextRendererNode>("jp_txt"));
                item.Subscribe();
                _panel.AddItem(item);
            }
        }

        public override void Dispose()
        {
            _panel?.Dispose();
            base.Dispose();
        }
    }
}
