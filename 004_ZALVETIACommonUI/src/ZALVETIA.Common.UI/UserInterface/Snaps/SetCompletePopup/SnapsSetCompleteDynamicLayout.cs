/*
 * Binds a set-complete popup layout to code, finding a "layoutStates" control with four numbered
 * holders, each having a "photo" and a "frame" container. InitializeComponents caches all four
 * holders, while InitializePopupPhotos builds the Photos list for however many photos the set has
 * by looking the holders up again by number. The layout's animation runs through intro, static,
 * outro and hide events sent to layoutStates. Photos stays null until InitializePopupPhotos has
 * been called, which in turn needs InitializeComponents to have set _layoutStates.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.SlotFactory;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Fsm;
using Monosyne.Components;

namespace ZALVETIA.Common.UI.UserInterface.Snaps.SetCompletePopup
{
    [DynamicSceneResource(SceneObjectPath)]
    public class SnapsSetCompleteDynamicLayout : UiControl
    {
        public static class States
        {
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Hide = "hide";
        }

        /// <summary>
        /// Scene path handed to the DynamicSceneResource attribute.
        /// </summary>
        const string SceneObjectPath = "Snaps/SetComplete/layout{4}.object";

        /// <summary>
        /// Filled only by InitializePopupPhotos; null before then.
        /// </summary>
        private SnapsSetCompletePopupPhoto[] _photos;

        protected ControlNode _layoutStates;
        protected RenderStatesNode _holder3;
        protected RenderStatesNode _holder4;
        protected RenderStatesNode _holder1;
        protected RenderStatesNode _holder2;
        protected ContainerNode _holder3frame;
        protected ContainerNode _holder4frame;
        protected ContainerNode _holder1frame;
        protected ContainerNode _holder2frame;
        protected ContainerNode _holder3photo;
        protected ContainerNode _holder4photo;
        protected ContainerNode _holder1photo;
        protected ContainerNode _holder2photo;

        public IReadOnlyList<SnapsSetCompletePopupPhoto> Photos => _photos;
        
        public SnapsSetCompleteDynamicLayout(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Numbers start at 1, so photosInSet = 3 looks up holder1, holder2 and holder3, in that
        /// order, and Photos[0] is holder1. Zero or a negative count leaves an empty array. Each
        /// holder is found twice, once for its photo and once for its frame container.
        /// </summary>
        public void InitializePopupPhotos(int photosInSet)
        {
            var photos = new List<SnapsSetCompletePopupPhoto>();
            for(int photoNumber = 1; photoNumber <= photosInSet; photoNumber++)
            {
                var photoHolder = _layoutStates.FindById<RenderStatesNode>(string.Format("holder{0}", photoNumber))
                    .FindById<ContainerNode>("photo");
                var frameHolder = _layoutStates.FindById<RenderStatesNode>(string.Format("holder{0}", photoNumber))
                    .FindById<ContainerNode>("frame");
                photos.Add(new SnapsSetCompletePopupPhoto(photoHolder, frameHolder));
            }
            // A fresh array replaces any earlier one, so calling again with a new count rebuilds
            // the list instead of appending to it.
            _photos = photos.ToArray();
        }

        /// <summary>
        /// These helpers send events synchronously through the state machine; whatever transition
        /// follows is defined by the scene's states.
        /// </summary>
        public void LayoutStates_Intro()
        {
            _layoutStates.StateMachine.SendEvent(States.Intro);
        }

        public void LayoutStates_Static()
        {
            _layoutStates.StateMachine.SendEvent(States.Static);
        }

        public void LayoutStates_Outro()
        {
            _layoutStates.StateMachine.SendEvent(States.Outro);
        }

        public void LayoutStates_Hide()
        {
            _layoutStates.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// Caches the four holders and their frame and photo containers by fixed id;
        /// InitializePopupPhotos does not read these fields but repeats the lookups by number.
        /// </summary>
        protected override void InitializeComponents()
        {
            _layoutStates = _sceneObject.FindById<ControlNode>("layoutStates");
            _holder3 = _layoutStates.FindById<RenderStatesNode>("holder3");
            _holder4 = _layoutStates.FindById<RenderStatesNode>("holder4");
            _holder1 = _layoutStates.FindById<RenderStatesNode>("holder1");
            _holder2 = _layoutStates.FindById<RenderStatesNode>("holder2");
            _holder3frame = _holder3.FindById<ContainerNode>("frame");
            _holder4frame = _holder4.FindById<ContainerNode>("frame");
            _holder1frame = _holder1.FindById<ContainerNode>("frame");
            _holder2frame = _holder2.FindById<ContainerNode>("frame");
            _holder3photo = _holder3.FindById<ContainerNode>("photo");
            _holder4photo = _holder4.FindById<ContainerNode>("photo");
            _holder1photo = _holder1.FindById<ContainerNode>("photo");
            _holder2photo = _holder2.FindById<ContainerNode>("photo");

            base.InitializeComponents();
        }
    }

    /// <summary>
    /// Pairs one photo container with its frame container for a numbered holder in the layout.
    /// </summary>
    public class SnapsSetCompletePopupPhoto
    {
        public ContainerNode PhotoHolder { get; }
        public ContainerNode FrameHolder { get; }

        public SnapsSetCompletePopupPhoto(ContainerNode photoHolder, ContainerNode frameHolder)
        {
            PhotoHolder = photoHolder;
            FrameHolder = frameHolder;
        }
    }
}
