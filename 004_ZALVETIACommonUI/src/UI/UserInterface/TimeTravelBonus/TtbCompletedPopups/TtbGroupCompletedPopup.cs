/*
 * A popup shown when a time-travel-bonus group or gallery is completed, loaded from its scene
 * resource. Initialize takes a benefit and writes its coin value. It sets the group artwork state
 * from the completed group's name through TtbHelper.GroupStateMap, and picks the gallery or group
 * layout from galleryCompleted. It then makes the collect button close the popup with
 * Unit.Nothing. The remaining public methods each send one fixed event to one node's state
 * machine. All node fields come from InitializeComponents, which must run before Initialize.
 */
using ZALVETIA.Common.UserInterface.Popups;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.TimeTravelBonus;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus
{
    [SceneResource("TimeTravelBonus/TtbCompletedPopups/scene.object")]
    public class TtbGroupCompletedPopup : PopupV3<Unit>
    {
        protected ControlNode _completePopups;
        protected ButtonNode _closeTouch;
        protected BitmapTextNode _revardAmount;
        protected ControlNode _groupEventContainer;
        protected ButtonNode _collectButton;
        #region States

        /// <summary>
        /// Five of these group names match values in TtbHelper.GroupStateMap. The "wild" value
        /// there has no constant here.
        /// </summary>
        public static class States
        {
            public const string GroupComplete = "groupComplete";
            public const string GalleryComplete = "galleryComplete";
            public const string Up = "up";
            public const string BrightLightsCity = "bright_lights_city";
            public const string EarlyDays = "early_days";
            public const string RisingStars = "rising_stars";
            public const string VivaLasVegas = "viva_las_vegas";
            public const string VirtualHighlights = "virtual_highlights";
        }

        #endregion

        #region Constructor

        public TtbGroupCompletedPopup([NotNull] ContainerNode root) : base(root)
        {
        }

        public void Initialize(TtbBenefit galleryBenefit)
        {
            // The value is shown with the helper's coin symbol in front and comma grouping, for
            // example "@" + "25,000".
            _revardAmount.TextRenderer.Text = TtbHelper.CoinSymbol + galleryBenefit.value.ToCommaSeparatedString();
            // Uses the dictionary indexer, so a group name missing from GroupStateMap throws
            // KeyNotFoundException before any layout is chosen.
            _groupEventContainer.PostStateMachineEvent(TtbHelper.GroupStateMap[galleryBenefit.groupCompleted.name]);
            // A completed gallery takes precedence, and the group-complete layout is used only
            // when it is false.
            if (galleryBenefit.galleryCompleted)
            {
                CompletePopups_GalleryComplete();
            }
            else
            {
                CompletePopups_GroupComplete();
            }

            // The handler is added each time Initialize runs. Each added handler calls Close when
            // the button is clicked.
            _collectButton.Clicked += () =>
            {
                Close(Unit.Nothing);
            };
        }

        public void CompletePopups_GroupComplete()
        {
            _completePopups.StateMachine.SendEvent(States.GroupComplete);
        }

        public void CompletePopups_GalleryComplete()
        {
            _completePopups.StateMachine.SendEvent(States.GalleryComplete);
        }

        public void CloseTouch_Up()
        {
            _closeTouch.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// These five methods send the same strings that GroupStateMap produces for their groups,
        /// so they reach the same artwork states as Initialize.
        /// </summary>
        public void GroupEventContainer_BrightLightsCity()
        {
            _groupEventContainer.StateMachine.SendEvent(States.BrightLightsCity);
        }

        public void GroupEventContainer_EarlyDays()
        {
            _groupEventContainer.StateMachine.SendEvent(States.EarlyDays);
        }

        public void GroupEventContainer_RisingStars()
        {
            _groupEventContainer.StateMachine.SendEvent(States.RisingStars);
        }

        public void GroupEventContainer_VivaLasVegas()
        {
            _groupEventContainer.StateMachine.SendEvent(States.VivaLasVegas);
        }

        public void GroupEventContainer_VirtualHighlights()
        {
            _groupEventContainer.StateMachine.SendEvent(States.VirtualHighlights);
        }

        public void CollectButton_Up()
        {
            _collectButton.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Every other node is searched inside completePopups, so that node has to be found
            // first.
            _completePopups = _sceneObject.FindById<ControlNode>("completePopups");
            _closeTouch = _completePopups.FindById<ButtonNode>("closeTouch");
            _revardAmount = _completePopups.FindById<BitmapTextNode>("revardAmount");
            _groupEventContainer = _completePopups.FindById<ControlNode>("groupEventContainer");
            _collectButton = _completePopups.FindById<ButtonNode>("collectButton");

            base.InitializeComponents();
        }

        #endregion
    }
}
