/*
 * Wraps one chest item scene object and drives it through string events sent to the state machines
 * of its child nodes. InitializeComponents looks up every child node by id, starting from
 * animStates, and then calls the base. After that, the Name and Rareness setters and the badge
 * methods write text or send an event to one of those nodes. The new and multiplier badges share
 * one indication state machine, while the elite indicator sits on a node of its own.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.ChestPopup
{
    [NotUniquePerMoment(15)]
    [DynamicSceneResource("{RomanRiddle}/PotPopup/item.object", AsyncStates.Finished)]
    public class DynamicChestItemUiControl : LayoutElementUiControl
    {
        protected ControlNode _animStates;
        protected RenderStatesNode _itemBgHolder;
        protected ColorCorrectionNode _itemImageBounds;
        protected RenderStatesNode _itemsTxt;
        protected ControlNode _stars;
        protected ControlNode _indicationStates;
        protected ControlNode _eliteIndicator;
        protected MultilineBitmapTextNode _itemsName;
        protected ControlNode _badgeNew;
        protected MultilineBitmapTextNode _multiplierValue;

        /// <summary>
        /// Returns the node found as itemImageBounds, typed as a ContainerNode, so it is only set
        /// once InitializeComponents has run.
        /// </summary>
        public ContainerNode ImageHolder => _itemImageBounds;


        public ContainerNode ImageBorderHolder => _itemBgHolder;
        /// <summary>
        /// Write-only: the value goes straight into the itemsName text renderer, with no trimming
        /// or null check here.
        /// </summary>
        public string Name
        {
            set { _itemsName.TextRenderer.Text = value; }
        }

        /// <summary>
        /// Write-only: maps a rarity of 1 to 5 onto the matching star event on the stars node. For
        /// example, 3 sends "3_stars".
        /// </summary>
        public int Rareness
        {
            set
            {
                switch (value)
                {
                    case 1:
                        Stars_1Stars();
                        break;
                    case 2:
                        Stars_2Stars();
                        break;
                    case 3:
                        Stars_3Stars();
                        break;
                    case 4:
                        Stars_4Stars();
                        break;
                    case 5:
                        Stars_5Stars();
                        break;
                    // Any value outside 1 to 5, such as 0 or 6, falls back to one star instead of
                    // leaving the stars state unchanged.
                    default:
                        Stars_1Stars();
                        break;
                }
            }
        }

        public DynamicChestItemUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The number is written before the state event, so the multiplier text already holds the
        /// new value when the indication machine enters that state.
        /// </summary>
        public void SetMultiplierBadge(int multipliersAppliedMultiplier)
        {
            _multiplierValue.TextRenderer.Number = multipliersAppliedMultiplier;
            // The same indication machine also takes the new and empty events, so this call and
            // SetNewBadge are not independent toggles: whichever event is sent last decides the
            // state.
            IndicationStates_Multiplier();
        }

        /// <summary>
        /// The elite indicator has its own node, so it can be shown alongside either indication
        /// badge. Only EliteIndicator_Off turns it back off.
        /// </summary>
        public void SetEliteBadge()
        {
            EliteIndicator_On();
        }

        public void SetNewBadge()
        {
            IndicationStates_New();
        }

        /// <summary>
        /// Event names passed to SendEvent on the child nodes. Several nodes reuse the same name,
        /// for example Init for both animStates and BadgeNew.
        /// </summary>
        public static class States
        {
            public const string Static = "static";
            public const string Init = "init";
            public const string HideStar = "hideStar";
            public const string N1Stars = "1_stars";
            public const string N2Stars = "2_stars";
            public const string N3Stars = "3_stars";
            public const string N4Stars = "4_stars";
            public const string N5Stars = "5_stars";
            public const string Empty = "empty";
            public const string New = "new";
            public const string Multiplier = "multiplier";
            public const string Idle = "idle";
            public const string Off = "off";
            public const string On = "on";
        }

        public void AnimStates_Static()
        {
            _animStates.StateMachine.SendEvent(States.Static);
        }

        public void AnimStates_Init()
        {
            _animStates.StateMachine.SendEvent(States.Init);
        }

        /// <summary>
        /// No Rareness value sends HideStar, so hiding the stars needs this direct call.
        /// </summary>
        public void Stars_HideStar()
        {
            _stars.StateMachine.SendEvent(States.HideStar);
        }

        public void Stars_1Stars()
        {
            _stars.StateMachine.SendEvent(States.N1Stars);
        }

        public void Stars_2Stars()
        {
            _stars.StateMachine.SendEvent(States.N2Stars);
        }

        public void Stars_3Stars()
        {
            _stars.StateMachine.SendEvent(States.N3Stars);
        }

        public void Stars_4Stars()
        {
            _stars.StateMachine.SendEvent(States.N4Stars);
        }

        public void Stars_5Stars()
        {
            _stars.StateMachine.SendEvent(States.N5Stars);
        }

        public void IndicationStates_Empty()
        {
            _indicationStates.StateMachine.SendEvent(States.Empty);
        }

        public void IndicationStates_New()
        {
            _indicationStates.StateMachine.SendEvent(States.New);
        }

        public void IndicationStates_Multiplier()
        {
            _indicationStates.StateMachine.SendEvent(States.Multiplier);
        }

        /// <summary>
        /// BadgeNew is found inside indicationStates, and its init and idle events are separate
        /// from the IndicationStates_New event.
        /// </summary>
        public void BadgeNew_Init()
        {
            _badgeNew.StateMachine.SendEvent(States.Init);
        }

        public void BadgeNew_Idle()
        {
            _badgeNew.StateMachine.SendEvent(States.Idle);
        }

        public void EliteIndicator_Off()
        {
            _eliteIndicator.StateMachine.SendEvent(States.Off);
        }

        public void EliteIndicator_On()
        {
            _eliteIndicator.StateMachine.SendEvent(States.On);
        }

        /// <summary>
        /// The lookups run parent-first because itemsName is searched under itemsTxt, and BadgeNew
        /// and multiplierValue under indicationStates. Reordering them would search inside fields
        /// that are still null. The base call comes last, after every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _animStates = _sceneObject.FindById<ControlNode>("animStates");
            _itemBgHolder = _animStates.FindById<RenderStatesNode>("ItemBgHolder");
            _itemImageBounds = _animStates.FindById<ColorCorrectionNode>("itemImageBounds");
            _itemsTxt = _animStates.FindById<RenderStatesNode>("itemsTxt");
            _stars = _animStates.FindById<ControlNode>("stars");
            _indicationStates = _animStates.FindById<ControlNode>("indicationStates");
            _eliteIndicator = _animStates.FindById<ControlNode>("eliteIndicator");
            _itemsName = _itemsTxt.FindById<MultilineBitmapTextNode>("itemsName");
            _badgeNew = _indicationStates.FindById<ControlNode>("BadgeNew");
            _multiplierValue = _indicationStates.FindById<MultilineBitmapTextNode>("multiplierValue");

            base.InitializeComponents();
        }
    }
}
