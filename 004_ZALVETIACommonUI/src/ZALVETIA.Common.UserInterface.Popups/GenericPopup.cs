/*
 * A dialog configured by chained calls that each return the same instance: a title, text lines, up
 * to two labelled buttons, a hidden close button and a shown support button. OK closes it with
 * true; cancel, close and support all close it with false.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// The general-purpose dialog (IGenericPopup) that the screen factory fills: a title, lines of text and up to
    /// two buttons; closes with true by the first button, with false by the second or the close button.
    /// </summary>
    [SceneResource("Popups/General/sceneGeneric.object")]
    public class GenericPopup : PopupV3Layout<bool>, IGenericPopup
    {
        protected ControlNode _popup;
        protected BitmapTextNode _title;
        protected BitmapTextNode _text;
        protected ButtonNode _closeBtn;
        protected ButtonNode _okBtn;
        protected ButtonNode _cancelBtn;
        protected ButtonNode _supportBtn;

        public GenericPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Reflects only the latest WithButtons call and stays false until one is made.
        /// </summary>
        public bool HasNoChoices { get; private set; }

        public IGenericPopup WithTitle(string title)
        {
            _title.Text = title;
            return this;
        }

        public IGenericPopup WithText(params string[] lines)
        {
            // Lines are joined with newlines: WithText("Line one", "Line two") shows two lines,
            // and no arguments gives empty text.
            _text.Text = string.Join("\n", lines);
            return this;
        }

        public IGenericPopup WithButtons(params string[] buttons)
        {
            SetButton(_okBtn, buttons, 0);
            SetButton(_cancelBtn, buttons, 1);
            // Example: WithButtons("Yes") shows OK labelled Yes, hides cancel and leaves
            // HasNoChoices false; WithButtons() hides both and sets it true; labels past the
            // second are ignored.
            HasNoChoices = buttons.Length == 0;
            return this;
        }

        public IGenericPopup WithoutCloseButton()
        {
            _closeBtn.Visible = false;
            return this;
        }

        public IGenericPopup WithoutButtons()
        {
            return WithButtons();
        }

        public IGenericPopup WithSpecialSupport()
        {
            _supportBtn.Visible = true;
            return this;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The support button starts hidden here, so WithSpecialSupport must be called after
            // initialization or its effect is undone.
            _supportBtn.Visible = false;
            _okBtn.Clicked += () => Close(true);
            _cancelBtn.Clicked += () => Close(false);
            _closeBtn.Clicked += () => Close(false);
            _supportBtn.Clicked += () => Close(false);
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("Generic");
            _title = _popup.FindById<BitmapTextNode>("Title");
            _text = _popup.FindById<BitmapTextNode>("Text");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _cancelBtn = _popup.FindById<ButtonNode>("CancelBtn");
            _supportBtn = _popup.FindById<ButtonNode>("SupportBtn");
            base.InitializeComponents();
        }

        /// <summary>
        /// A button is shown only when names has an entry at its index, and only then is its
        /// BtnName label written.
        /// </summary>
        private static void SetButton(ButtonNode button, string[] names, int index)
        {
            button.Visible = index < names.Length;
            if (button.Visible)
            {
                button.FindById<BitmapTextNode>("BtnName").Text = names[index];
            }
        }
    }
}
