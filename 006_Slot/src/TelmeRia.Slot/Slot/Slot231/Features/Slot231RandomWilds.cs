/*
 * Shows the random wilds feature by drawing the random wild icon on every cell of the current view
 * reels that holds it. ShowFeature returns one action that resets the icon's animation to default,
 * adds the icons, sets the anticipation state and plays the landing through base helpers.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Slot.Slot231.DataProvider;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    public class Slot231RandomWilds : Slot231RandomFeatureBase, ISlot231RandomFeatureProcessor
    {
        #region Constants

        private const int RandomWildIconId = 12;

        #endregion

        #region Fields

        private readonly IconsNode _iconsNode;
        private readonly ISlot231ResponseProvider _responseProvider;

        #endregion

        #region .ctor

        public Slot231RandomWilds(ContainerNode soundsScene, IIconModel iconModel, IReelsConfig reelsConfig, IconsNode iconsNode, ISlot231ResponseProvider responseProvider)
            : base(soundsScene, iconModel, reelsConfig)
        {
            _iconsNode = iconsNode;
            _responseProvider = responseProvider;
        }

        #endregion

        #region API

        public AbstractIntervalAction ShowFeature()
        {
            return new FuncIntervalAction(() =>
            {
                SetAnimState(RandomWildIconId, "default");
                SetIconsOnPositions();
                SetAnimState(RandomWildIconId, "anticipation");
                PlayLandingForIcon(RandomWildIconId);
            });
        }

        #endregion

        #region Methods

        private void SetIconsOnPositions()
        {
            var reels = _responseProvider.Current.ViewReels;
            for (var i = 0; i < reels.Count; i++)
            {
                var reel = reels[i];
                for (var j = 0; j < reel.Count; j++)
                {
                    if (reel[j] == RandomWildIconId)
                    {
                        _iconsNode.DrawableIcons.Add(CreateIconInfo(RandomWildIconId, i, j, true));
                    }
                }
            }
        }

        #endregion
    }
}
