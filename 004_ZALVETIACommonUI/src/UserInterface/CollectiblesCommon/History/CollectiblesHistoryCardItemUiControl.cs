/*
 * Binds one history card to its scene object and fills it in through setters that write text or
 * send events to three state machines: image, name and stars. InitializeComponents resolves the
 * nodes by id, and OnInitialize then sizes the control from the icon element. Callers set Name or
 * CoinsReward and choose the matching name and image states themselves, because the setters only
 * write text. Rareness turns a number into a stars event, and ImageHolder lets callers place
 * content inside the image area.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.History {
    [SceneResource("CollectiblesCommon/RecentChests/itemElement.object")]
    [NotUniquePerMoment(50)]
    public class CollectiblesHistoryCardItemUiControl : LayoutElementUiControl {
        /// <summary>
        /// Each constant is an event name sent to a scene state machine, so it must match an event
        /// defined in the scene object exactly. Items, Coins and PowerItem go to imageStates,
        /// TextName and CoinsName go to nameStates, and the rest go to starsStates.
        /// </summary>
        public static class States {
            public const string Item = "item";
            public const string Coins = "coins";
            public const string PowerItem = "powerItem";
            public const string TextName = "textName";
            public const string CoinsName = "coinsName";
            public const string Default = "default";
            public const string N1Stars = "1_stars";
            public const string N2Stars = "2_stars";
            public const string N3Stars = "3_stars";
            public const string N4Stars = "4_stars";
            public const string N5Stars = "5_stars";
        }

        protected ControlNode _iconElement;
        protected ControlNode _imageStates;
        protected ControlNode _nameStates;
        protected ControlNode _starsStates;
        protected ContainerNode _itemsHolder;
        protected MultilineBitmapTextNode _itemNameText;
        protected BitmapTextNode _coinsText;

        /// <summary>
        /// Write-only. It only replaces the multiline text, so showing the name still needs a
        /// separate call to NameStates_TextName.
        /// </summary>
        public string Name {
            set => _itemNameText.TextRenderer.Text = value;
        }

        public long CoinsReward {
            // The long is shown as the string that ToShortenedStringEx returns, not as its raw
            // digits. Like Name, it does not switch the name state.
            set => _coinsText.TextRenderer.Text = value.ToShortenedStringEx();
        }

        /// <summary>
        /// The container inside imageStates, for callers who add the card's picture; the control
        /// itself puts nothing in it.
        /// </summary>
        public ContainerNode ImageHolder => _itemsHolder;

        public int Rareness {
            set {
                // Only 1 to 5 map to a stars state; every other value, including 0, negatives and
                // 6 or more, falls to default. For example, Rareness = 3 sends "3_stars", while
                // Rareness = 7 sends "default".
                switch (value) {
                    case 1:
                        StarsStates_1Stars();
                        break;
                    case 2:
                        StarsStates_2Stars();
                        break;
                    case 3:
                        StarsStates_3Stars();
                        break;
                    case 4:
                        StarsStates_4Stars();
                        break;
                    case 5:
                        StarsStates_5Stars();
                        break;
                    default:
                        StarsStates_Default();
                        break;
                }
            }
        }

        protected override void OnInitialize() {
            base.OnInitialize();
            // This reads _iconElement, so InitializeComponents must already have run; before that
            // the field is still null and this line would throw.
            BoundingRect = _iconElement.BoundingRect;
        }

        public CollectiblesHistoryCardItemUiControl(BoundsLayoutElementNode node) : base(node) {
        }

        public void ImageStates_Item() {
            _imageStates.StateMachine.SendEvent(States.Item);
        }

        public void ImageStates_Coins() {
            _imageStates.StateMachine.SendEvent(States.Coins);
        }

        public void ImageStates_PowerItem() {
            _imageStates.StateMachine.SendEvent(States.PowerItem);
        }

        public void NameStates_TextName() {
            _nameStates.StateMachine.SendEvent(States.TextName);
        }

        public void NameStates_CoinsName() {
            _nameStates.StateMachine.SendEvent(States.CoinsName);
        }

        public void StarsStates_Default() {
            _starsStates.StateMachine.SendEvent(States.Default);
        }

        public void StarsStates_1Stars() {
            _starsStates.StateMachine.SendEvent(States.N1Stars);
        }

        public void StarsStates_2Stars() {
            _starsStates.StateMachine.SendEvent(States.N2Stars);
        }

        public void StarsStates_3Stars() {
            _starsStates.StateMachine.SendEvent(States.N3Stars);
        }

        public void StarsStates_4Stars() {
            _starsStates.StateMachine.SendEvent(States.N4Stars);
        }

        public void StarsStates_5Stars() {
            _starsStates.StateMachine.SendEvent(States.N5Stars);
        }

        protected override void InitializeComponents() {
            // Each lookup searches inside the node found just before it, so the scene object must
            // keep this nesting: icon element, then the three state nodes, then the holder and
            // text nodes. Base setup runs last, after every field has been assigned.
            _iconElement = _sceneObject.FindById<ControlNode>("iconElement");
            _imageStates = _iconElement.FindById<ControlNode>("imageStates");
            _nameStates = _iconElement.FindById<ControlNode>("nameStates");
            _starsStates = _iconElement.FindById<ControlNode>("starsStates");
            _itemsHolder = _imageStates.FindById<ContainerNode>("itemsHolder");
            _itemNameText = _nameStates.FindById<MultilineBitmapTextNode>("itemNameText");
            _coinsText = _nameStates.FindById<BitmapTextNode>("coinsText");
            base.InitializeComponents();
        }
    }
}
