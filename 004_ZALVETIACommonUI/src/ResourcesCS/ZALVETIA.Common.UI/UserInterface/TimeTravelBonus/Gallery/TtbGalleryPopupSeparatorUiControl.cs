/*
 * Sets the look of a gallery separator by mapping a time travel bonus event group to the matching
 * event of the separator's state machine. InitializeComponents finds the separator node, which
 * Separator exposes and SetState needs.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.TimeTravelBonus;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.Gallery
{
    // The title bar between two event groups of the time travel bonus gallery, in the look of the group that follows
    // it; the gallery takes its separator node out and lays it out between the groups.
    [NotUniquePerMoment(6)]
    [SceneResource("TimeTravelBonus/TtbGallery/separator.object")]
    public class TtbGalleryPopupSeparatorUiControl : UiControl
    {
        protected ControlNode _separator;

        public ControlNode Separator => _separator;

        public TtbGalleryPopupSeparatorUiControl(AbstractNode root) : base(root)
        {
        }

        /// <summary>
        /// One event name per event group that SetState handles. Each string must match an event in
        /// the separator scene.
        /// </summary>
        public static class States
        {
            public const string EarlyDays = "earlyDays";
            public const string VivaLasVegas = "vivaLasVegas";
            public const string RisingStars = "risingStars";
            public const string BrightLightsCity = "brightLightsCity";
            public const string VirtualHighlights = "virtualHighlights";
            public const string Wild = "wild";
        }

        /// <summary>
        /// Each listed group sends its own event; for example, TtbEventGroup.Wild sends "wild". A
        /// group value with no case sends nothing and leaves the separator in whatever state it
        /// had.
        /// </summary>
        public void SetState(TtbEventGroup groupType)
        {
            switch (groupType)
            {
                case TtbEventGroup.EarlyDays: _separator.StateMachine.SendEvent(States.EarlyDays); break;
                case TtbEventGroup.VivaLasVegas: _separator.StateMachine.SendEvent(States.VivaLasVegas); break;
                case TtbEventGroup.RisingStars: _separator.StateMachine.SendEvent(States.RisingStars); break;
                case TtbEventGroup.BrightLightsCity: _separator.StateMachine.SendEvent(States.BrightLightsCity); break;
                case TtbEventGroup.VirtualHighlights: _separator.StateMachine.SendEvent(States.VirtualHighlights); break;
                case TtbEventGroup.Wild: _separator.StateMachine.SendEvent(States.Wild); break;
            }
        }

        protected override void InitializeComponents()
        {
            _separator = _sceneObject.FindById<ControlNode>("separator");
            base.InitializeComponents();
        }
    }
}
