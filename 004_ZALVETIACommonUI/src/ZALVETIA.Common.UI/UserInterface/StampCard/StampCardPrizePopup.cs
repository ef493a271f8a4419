/*
 * Controls a prize popup whose scene tree is resolved by id in InitializeComponents: a board with
 * a content area holding a value display and close button, plus a separate sound area. Callers set
 * the shown amount with SetValue and drive each area's state machine through the event methods.
 * Closing first awaits the board's hide event and only then runs the base close, so the hide plays
 * before the popup goes away.
 */
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using Monosyne;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.StampCard
{
    [SceneResource("StampCard/StampCardPrizePopup/stampCardScreen.object", Slots.Common.Scene.Resources.AsyncStates.SynchronouslyOnly)]
    public class StampCardPrizePopup : PopupV3Layout<Unit>
    {
        public static class States 
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string On = "on";
            public const string Off = "off";
        }

        protected ControlNode _boardContent;
        protected ControlNode _soundContent;
        protected ContainerNode _content;
        protected ContainerNode _sound;
        protected RenderStatesNode _value;
        protected ButtonNode _closeBtn;
        protected MultilineBitmapTextNode _txt;

        public StampCardPrizePopup(ContainerNode node) : base(node) { }

        public void SetValue(long value)
        {
            // Only the text renderer is replaced; the value node's own render state is left as it
            // is.
            _txt.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        /// <summary>
        /// Declared async void to keep the overridden signature, so the caller returns at the first
        /// await and cannot wait for the close; base.Close runs only after the task from HideAsync
        /// completes.
        /// </summary>
        public override async void Close()
        {
            await HideAsync();
            base.Close();
        }

        public Task HideAsync()
        {
            // Posts the event and returns its task, which Close awaits; BoardContent_Hide sends
            // the same event without giving anything to wait on.
            return _boardContent.PostStateMachineEventAsync("hide");
        }

        public void BoardContent_Show()
        {
            _boardContent.StateMachine.SendEvent("show");
        }

        public void BoardContent_Hide()
        {
            _boardContent.StateMachine.SendEvent("hide");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void SoundContent_On()
        {
            _soundContent.StateMachine.SendEvent("on");
        }

        public void SoundContent_Off()
        {
            _soundContent.StateMachine.SendEvent("off");
        }

        protected override void InitializeComponents()
        {
            _boardContent = _sceneObject.FindById<ControlNode>("boardContent");
            _soundContent = _sceneObject.FindById<ControlNode>("soundContent");
            // Lookups are chained: content under boardContent, sound under soundContent, then
            // value and CloseBtn under content and txt under value, so each parent must be
            // assigned before its children are searched.
            _content = _boardContent.FindById<ContainerNode>("content");
            _sound = _soundContent.FindById<ContainerNode>("sound");
            _value = _content.FindById<RenderStatesNode>("value");
            _closeBtn = _content.FindById<ButtonNode>("CloseBtn");
            _txt = _value.FindById<MultilineBitmapTextNode>("txt");
            base.InitializeComponents();
        }
    }
}
