/*
 * Shows the wild reel feature by drawing the dedicated wild reel icon on every reel whose top cell
 * holds the wild icon. ShowFeature returns one action that resets that icon's animation to
 * default, adds the icons, switches to the show state and plays the landing, using helpers from
 * Slot231RandomFeatureBase.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Slot.Slot231.DataProvider;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    public class Slot231RandomWildReels : Slot231RandomFeatureBase, ISlot231RandomFeatureProcessor
    {
        #region Constants

        private const int WildIconId = 11;
        private const int RandomWildReelIconId = 21;

        #endregion

        #region Fields

        private readonly IconsNode _iconsNode;
        private readonly ISlot231ResponseProvider _responseProvider;

        #endregion

        #region .ctor

        public Slot231RandomWildReels(ContainerNode soundsScene, IIconModel iconModel, IReelsConfig reelsConfig, IconsNode iconsNode, ISlot231ResponseProvider responseProvider)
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
                SetAnimState(RandomWildReelIconId, "default");
                SetIconsOnPositions();
                SetAnimState(RandomWildReelIconId, "show");
                PlayLandingForIcon(RandomWildReelIconId);
            });
        }

        #endregion

        #region Methods

        private void SetIconsOnPositions()
        {
            var reels = _responseProvider.Current.ViewReels;
            for (var i = 0; i < reels.Count; i++)
            {
                if (reels[i][0] == WildIconId)
                {
                    _iconsNode.DrawableIcons.Add(CreateIconInfo(RandomWildReelIconId, i, 0, true));
                }
            }
        }

        #endregion
    }
}
