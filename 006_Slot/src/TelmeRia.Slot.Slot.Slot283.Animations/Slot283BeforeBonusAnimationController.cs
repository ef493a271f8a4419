/*
 * Builds the action sequence played before the bonus. It hides the sticky diamond objects, then
 * plays the substitute-icon animation with a sound and shows the objects again. After that it
 * removes the substituted icons and hides their reel entities. Every diamond then flies to a
 * placeholder while the slot node animates, and the reel icons are shown again at the end.
 * GetStartFlyAnimation stores the sticky list that the visibility step and ResetObjects use later.
 * The scene nodes are looked up lazily, so they are only searched for on first use.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot283.Bonus;
using TelmeRia.Slot.Slot.Slot283.IconRemover;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;
using Slots.Common.Utils;
using SceneObject = Monosyne.Scene.V3.AbstractNode;
namespace TelmeRia.Slot.Slot.Slot283.Animations
{
    public class Slot283BeforeBonusAnimationController
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly Slot283SubstituteConfig _substituteConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot283IconsSubstituter _iconsSubstituter;

        /// <summary>
        /// Lazy lookups delay the FindById calls until the scene is first needed.
        /// </summary>
        private readonly System.Lazy<SceneObject> _diamondHoldersObject;
        private readonly System.Lazy<ControlNode> _slotObject;
        /// <summary>
        /// Stays null until GetStartFlyAnimation runs, and the ?. calls make the visibility and
        /// reset steps do nothing before then.
        /// </summary>
        private List<Slot283DiamondObjectUiControl> _stickyObjectList;

        public Slot283BeforeBonusAnimationController(ISlotSceneProvider slotSceneProvider, Slot283SubstituteConfig substituteConfig, IResponseProvider<SpinResponse> responseProvider, IMultiReelEngine multiReelEngine, Slot283IconsSubstituter iconsSubstituter)
        {
            _slotSceneProvider = slotSceneProvider;
            _substituteConfig = substituteConfig;
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;
            _iconsSubstituter = iconsSubstituter;
            _diamondHoldersObject = new System.Lazy<SceneObject>(() => slotSceneProvider.SlotScene.FindById<SceneObject>("FlyItemsEndHolders"));
            _slotObject = new System.Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("slot_0"));
        }

        /// <summary>
        /// Placeholder positions, the substitute-icon animation and the sound node are all resolved
        /// while the sequence is built. SetVisibleIcons and the visibility toggles read their state
        /// only when the sequence runs.
        /// </summary>
        public AbstractIntervalAction GetStartFlyAnimation(List<Slot283DiamondObjectUiControl> stickyObjectList)
        {
            _stickyObjectList = stickyObjectList;
            // The zero-delay seed keeps the parallel list non-empty even when there are no sticky
            // objects.
            var actionList = new List<AbstractIntervalAction>
            {
                new EmptyIntervalAction(delay: 0.0f)
            };

            for (var i = 0; i < stickyObjectList.Count; i++)
            {
                var iconObject = stickyObjectList[i];
                // The placeholder id depends on the total count and on the index. With 3 objects,
                // they fly to PlaceHolder_2_0, PlaceHolder_2_1 and PlaceHolder_2_2.
                var lastIndex = stickyObjectList.Count - 1;
                var parentPosition = _diamondHoldersObject.Value
                    .FindById<SceneObject>($"PlaceHolder_{lastIndex}_{i}")
                    .TransformModel.WorldTransform.Position;
                // The placeholder's world position is converted into the coordinate space of the
                // icon's parent before it is used as the move target.
                var iconObjectToSceneObjectPosition = iconObject.Parent.CalculateWorldToLocal(parentPosition);

                // All of these actions go into one ParallelInterval, so every object switches to
                // "fly" and starts moving at the same time.
                actionList.Add(new FuncIntervalAction(() => iconObject.SetState("fly"), isInstant: true));
                actionList.Add(GetMoveAction(iconObject, iconObjectToSceneObjectPosition));
            }

            // Plays the slot node's "anim" animation while posting the matching state-machine
            // event.
            var slotAnimationAction = new ParallelInterval(_slotObject.Value.GetAnimation("anim"),
                new FuncIntervalAction(() => _slotObject.Value.PostStateMachineEvent("anim"), isInstant: true));
            var hideIconsAction = new FuncIntervalAction(() => SetVisibleIcons(false), isInstant: true);
            var showIconsAction = new FuncIntervalAction(() => SetVisibleIcons(true), isInstant: true);
            var milestoneParallelInterval = new ParallelInterval(actionList);
            var unVisibleAction = new FuncIntervalAction(() => SetStickyIconsVisibility(false), isInstant: true);
            var visibleAction = new FuncIntervalAction(() => SetStickyIconsVisibility(true), isInstant: true);
            var removeParallelInterval = new ParallelInterval(GetIconsAnimationList(), GetSoundAction());
            var removeIconsAction = new FuncIntervalAction(() => _iconsSubstituter.RemoveIcons(), isInstant: true);
            
            // Sticky objects stay hidden while the substitute icons animate. They reappear before
            // the icons are removed and their reel entities hidden. Reel icons are shown again
            // only after the fly and slot animations finish.
            return new SequenceInterval(unVisibleAction, removeParallelInterval, visibleAction, removeIconsAction,  hideIconsAction, milestoneParallelInterval, slotAnimationAction, showIconsAction);
        }

        private InterpolateIntervalAction<Vector2D> GetMoveAction(SceneObject source, Vector2D targetPosition)
        {
            // Moves the node toward the target with linear interpolation.
            return new MoveToPosition(source, targetPosition, duration: 1000)
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);
        }

        private void SetStickyIconsVisibility(bool isVisible)
        {
            _stickyObjectList?.ForEach(i => i.Visible = isVisible);
        }

        private void SetVisibleIcons(bool isVisible)
        {
            // Reads the current response when this runs and only touches the first reel engine. It
            // toggles the force-stopped entity at each substitute icon's reel and line.
            var icons = _responseProvider.Current.FindIcons(_substituteConfig.SubstituteIcons);
            var reelEngine = _multiReelEngine.ReelEngines.First();
            
            foreach (var icon in icons)
            {
                var entity = reelEngine.GetForceStopedEntity(icon.Reel, icon.Line);
                reelEngine.SetVisible(entity, isVisible);
            }
        }

        private AbstractIntervalAction GetIconsAnimationList()
        {
            var icons = _responseProvider.Current.FindIcons(_substituteConfig.SubstituteIcons);
            var reelEngine = _multiReelEngine.ReelEngines.First();
            return reelEngine.GetIconsAnimation(icons, "anim");
        }

        private AbstractIntervalAction GetSoundAction()
        {
            // The sound node "icon_14_sound" is found once, when the sequence is built, and the
            // sound is played when the action runs.
            var sound = _slotSceneProvider.SoundScene.FindById<SceneObject>($"icon_{14}_sound").GetSound();
            return new FuncIntervalAction(() => Shared.Utils.PlaySound(sound), isInstant: true); 
        }

        /// <summary>
        /// Disposes the stored sticky objects and returns the slot node to its "default" state.
        /// Reading _slotObject.Value triggers the lazy scene lookup if it has not happened yet.
        /// </summary>
        public void ResetObjects()
        {
            _stickyObjectList?.ForEach(i => i.RemoveFromParentAndDispose());
            _slotObject?.Value.PostStateMachineEvent("default");
        }
    }
}
