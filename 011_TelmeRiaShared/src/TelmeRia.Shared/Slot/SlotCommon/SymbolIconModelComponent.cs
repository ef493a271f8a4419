using TelmeRia.Core.Icons;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Shared.Slot.SlotCommon
{
    /// <summary>
    /// The icon model component of a slot with super symbols (icons that cover several cells): the icons scene is
    /// loaded as by <see cref="DefaultIconModelComponent"/>, and the model is a <see cref="SymbolIconModel"/> with the
    /// slot params' super symbols; a machine may give its own model (<see cref="IconModel"/>).
    /// </summary>
    public class SymbolIconModelComponent : DefaultIconModelComponent
    {
        public SymbolIconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateIconModel()
        {
            _icons = _resourceFactory.Load<ContainerNode>(_slotParams.ResourceConvention.IconsSceneName);

            InitializeIcons();

            IIconNameConvention iconNameConvention = new DefaultIconNameConvention(
                _slotParams.ResourceConvention.StaticIconNamePattern,
                _slotParams.ResourceConvention.AnimIconNamePattern);

            return IconModel(iconNameConvention);
        }

        protected virtual IIconModel IconModel(IIconNameConvention nameConvention) => new SymbolIconModel(
            _icons,
            _sceneProvider.SoundScene,
            nameConvention,
            _slotParams.SuperSymbols,
            _slotParams.ResourceConvention.AnimationName);
    }
}
