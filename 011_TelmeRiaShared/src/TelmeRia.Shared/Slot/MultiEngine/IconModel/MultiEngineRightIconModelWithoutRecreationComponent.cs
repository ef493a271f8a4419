using ReelsEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.MultiEngine.IconModel
{
    /// <summary>
    /// The icon model of a multi engine slot whose engines show the same icons: one <see cref="RightIconModel"/>,
    /// made once, serves every engine.
    /// </summary>
    public class MultiEngineRightIconModelWithoutRecreationComponent : MultiEngineIconModelComponent
    {
        private IIconModel _sharedIconModel;

        public MultiEngineRightIconModelWithoutRecreationComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateCurrentIconModel(int engineIndex)
        {
            return _sharedIconModel ?? (_sharedIconModel = new RightIconModel(_icons, _sceneProvider.SoundScene, _nameConvention, _resourceConvention.AnimationName));
        }
    }
}
