namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.GroupIcons
{
    using System.Collections.Generic;
    using System.Linq;
    using ZALVETIA.Common.UI.UserInterface.BenefitIcons.SpecialItems;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;

    [NotUniquePerMoment(10)]
    [SceneResource("UnifiedBenefitIcons/GroupIconsHolders/groupIconsHolders.object")]
    /// <summary>
    /// Class RewardGroupIconsUiControl.
    /// Implements the <see cref="Slots.Common.Screen.UiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.UiControl" />
    public class RewardGroupIconsUiControl : UiControl
    {
        /// <summary>
        /// The icons quantity
        /// </summary>
        protected ControlNode _iconsQuantity;
        /// <summary>
        /// The items holder
        /// </summary>
        protected LinearLayoutGroupNode _itemsHolder;

        /// <summary>
        /// The icon holder 0
        /// </summary>
        protected ContainerNode _iconHolder0;
        /// <summary>
        /// The icon holder 1
        /// </summary>
        protected ContainerNode _iconHolder1;
        /// <summary>
        /// The icon holder 2
        /// </summary>
        protected ContainerNode _iconHolder2;

        /// <summary>
        /// Gets the icon holders.
        /// </summary>
        /// <value>The icon holders.</value>
        public IReadOnlyList<ContainerNode> RewardIconHolders { get; private set; }

        #region States

        /// <summary>
        /// The states
        /// </summary>
        public static class States
        {
            /// <summary>
            /// The one reward state
            /// </summary>
            public const string One = "one";
            /// <summary>
            /// The two reward state
            /// </summary>
            public const string Two = "two";

            /// <summary>
            /// The three reward state
            /// </summary>
            public const string Three = "three";
        }

        /// <summary>
        /// The icons quantity one.
        /// </summary>
        public void IconsQuantity_One()
        {
            _iconsQuantity.StateMachine.SendEvent("one");
        }

        /// <summary>
        /// The icons quantity two.
        /// </summary>
        public void IconsQuantity_Two()
        {
            _iconsQuantity.StateMachine.SendEvent("two");
        }

        /// <summary>
        /// The icons quantity three.
        /// </summary>
        public void IconsQuantity_Three()
        {
            _iconsQuantity.StateMachine.SendEvent("three");
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RewardGroupIconsUiControl"/> class.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        public RewardGroupIconsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            RewardIconHolders = new List<ContainerNode>(3)
            {
                _iconHolder0, _iconHolder1, _iconHolder2
            };
        }

        /// <summary>
        /// Sets the rewards count.
        /// </summary>
        /// <param name="rewardsCount">The rewards count.</param>
        public void SetRewardsCount(int rewardsCount)
        {
            if (rewardsCount <= 1)
            {
                IconsQuantity_One();
            }
            else if (rewardsCount == 2)
            {
                IconsQuantity_Two();
            }
            else
            {
                IconsQuantity_Three();
            }
        }

        /// <summary>
        /// Attaches the badges.
        /// </summary>
        /// <param name="badges">The badges.</param>
        public void AttachBadges(List<AlbumSpecialItemBadgeUiControl> badges)
        {
            _itemsHolder.RemoveAllChildren();
            if (badges != null && badges.Any())
            {   
                badges.ForEach(badge =>
                {
                    _itemsHolder.AddLayoutElementAsChild(badge);
                });
            }
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _iconsQuantity = _sceneObject.FindById<ControlNode>("iconsQuantity");
            _itemsHolder = _sceneObject.FindById<LinearLayoutGroupNode>("itemsHolder");
            _iconHolder0 = _iconsQuantity.FindById<ContainerNode>("iconHolder0");
            _iconHolder1 = _iconsQuantity.FindById<ContainerNode>("iconHolder1");
            _iconHolder2 = _iconsQuantity.FindById<ContainerNode>("iconHolder2");
            base.InitializeComponents();
        }
    }
}
