/*
 * Draws a frame icon over every configured icon that lands as the reels of one engine stop, and
 * plays a landing sound once for each reel that gains at least one frame. Frames collect in a
 * separate IconsNode until RemoveFrames clears them. The reel-stop handler is attached in the
 * constructor and detached in Dispose.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Frame
{
    internal class Slot280WHIconFrameRenderer : ISlot280IconFrameRenderer
    {
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot280WHIconFrameRendererDto _frameDto;
        private readonly IIconModel _iconModel;
        private readonly IReelEngine _reelEngine;
        private readonly IReelsIconsObject _frameIconNode;
        private readonly SoundPlayerNode _landingSound;

        public Slot280WHIconFrameRenderer(IMultiReelEngine multiReelEngine, IMultiIconModel multiIconModel, ISlotSceneProvider sceneProvider,
            IMultiEngineSlotParams slotParams, IMultiEngineResponseHolder responseHolder, Slot280WHIconFrameRendererDto frameDto)
        {
            _responseHolder = responseHolder;
            _frameDto = frameDto;
            // The DTO's engine index chooses which reel engine and icon model this renderer works
            // on.
            _reelEngine = multiReelEngine.ReelEngines[_frameDto.EngineIndex];
            _iconModel = multiIconModel.IconModels[_frameDto.EngineIndex];
            // The landing sound is optional: a null or empty name leaves it null, and it is still
            // passed to Utils.PlaySound.
            _landingSound = string.IsNullOrEmpty(frameDto.LandingSoundName)
                ? null
                : UtilsV3.GetSound(sceneProvider.SoundScene.FindById<AbstractNode>(frameDto.LandingSoundName));
            
            // The icons holder name is a format string, and string.Format fills in the engine
            // index to find this engine's holder.
            var iconsHolderName = slotParams.Params[_frameDto.EngineIndex].ResourceConvention.IconsHolderName;
            var iconsHolder = sceneProvider.SlotScene.FindById<ContainerNode>(string.Format(iconsHolderName, _frameDto.EngineIndex));
            // A fresh IconsNode is created and added to the holder, so frames draw in their own
            // layer and can be cleared without touching the reel icons.
            var iconsObject = new IconsNode(sceneProvider.SlotScene.Game);
            iconsObject.Initialize();
            iconsHolder.AddChild(iconsObject);
            _frameIconNode = iconsObject;
            _reelEngine.ReelStoped += OnReelStopped;
        }
        
        /// <summary>
        /// Reads the response's view reel for this engine at reelIndex and adds a frame at each
        /// cell whose id is in IconsIds. There is no duplicate check, so a reel stopping twice adds
        /// its frames twice.
        /// </summary>
        private void OnReelStopped(int reelIndex)
        {
            var reel = _responseHolder.SubViewReels[_frameDto.EngineIndex][reelIndex];
            var iconsAdded = false;
            for (var lineIndex = 0; lineIndex < reel.Count; lineIndex++)
            {
                var iconId = reel[lineIndex];
                if (!_frameDto.IconsIds.Contains(iconId))
                {
                    continue;
                }
                var frameNode = _iconModel.Icon(_frameDto.FrameIconId);
                var coords = _reelEngine.GetIconPositionOnReels(reelIndex, lineIndex);
                _frameIconNode.DrawableIcons.Add(new IconsInfo {Icon = frameNode, Id = _frameDto.FrameIconId, Position = coords});
                iconsAdded = true;
            }
            // The sound plays once per reel, however many frames that reel added.
            if (iconsAdded)
            {
                Utils.PlaySound(_landingSound);
            }
        }

        /// <summary>
        /// Only the drawn frames are cleared; the reel-stop handler stays attached, so new stops
        /// keep adding frames.
        /// </summary>
        public void RemoveFrames()
        {
            _frameIconNode.DrawableIcons.Clear();
        }
        
        public void Dispose()
        {
            _reelEngine.ReelStoped -= OnReelStopped;
        }
    }
}
