/*
 * Wraps a scene icon whose "icon" control node holds a minutes text. Callers set the minutes value
 * and switch the icon between its text and no-text states by sending events to that node's state
 * machine. Both nodes are looked up in InitializeComponents, so SetMinutes and the state methods
 * rely on it having run first.
 */
namespace ZALVETIA.Common.UI.UserInterface.Advertising
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [DynamicSceneResource("IronSource/RewardIcons/{tripleXP}.object")]
    public class AdvertisingRewardIconUiControl : UiControl
    {
        public static class States
        {
            public const string Text = "text";

            public const string NoText = "noText";
        }

        protected ControlNode _icon;
        protected BitmapTextNode _minutesTxt;

        public AdvertisingRewardIconUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void SetMinutes(int minutes)
        {
            // The int is written as plain digits, so 30 shows as "30" with no grouping added.
            _minutesTxt.TextLineRenderer.Text = minutes.ToString();
        }

        public void Icon_Text()
        {
            _icon.StateMachine.SendEvent(States.Text);
        }

        public void Icon_NoText()
        {
            _icon.StateMachine.SendEvent(States.NoText);
        }

        protected override void InitializeComponents()
        {
            _icon = _sceneObject.FindById<ControlNode>("icon");
            // The minutes text is searched under the icon node, not the whole scene, so the icon
            // must be found first.
            _minutesTxt = _icon.FindById<BitmapTextNode>("minutesTxt");

            base.InitializeComponents();
        }
    }
}
