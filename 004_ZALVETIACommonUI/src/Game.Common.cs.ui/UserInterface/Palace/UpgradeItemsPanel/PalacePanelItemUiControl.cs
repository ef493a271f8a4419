/*
 * Binds one palace upgrade item card to its data. SetItemData places the image, chooses the reward
 * display and the price button style, and forwards star clicks through OnStarClicked with that
 * item's data. Reward and price amounts are written as text into bitmap text nodes. HideMasks
 * later reads the leaves text back to choose a fallback state. ShowLeaves gates the leaves display
 * in both SetReward and HideMasks.
 */
using ZALVETIA.Common.UI.Model.Palace;
using Monosyne;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.API.Model.Palace;
using System;
using Slots.Common.API.Model.VirtualCurrency;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    [NotUniquePerMoment(20)]
    [SceneResource("Palace/UiComponents/barItem.object", AsyncStates.PreloadOnSetup)]
    public partial class PalacePanelItemUiControl : LayoutElementUiControl
    {
        protected ControlNode _barItem;
        protected ControlNode _walkthroughGlowStates;
        protected RenderStatesNode _itemsHolder;
        protected RenderStatesNode _barItemLeavesAmountHolder;
        protected ControlNode _walkthroughExplosionStates;
        protected ButtonNode _starButton;
        protected ContainerNode _spot;
        protected ControlNode _reward;
        protected ControlNode _buttonControl;
        protected ControlNode _walkthroughFx;
        protected ControlNode _leavesIcon;
        protected ControlNode _leavesAmount;
        protected MultilineBitmapTextNode _masksAmount;
        protected ControlNode _itemBtnStates;
        protected BitmapTextNode _starAmount;
        protected BitmapTextNode _leafesAmount;

        /// <summary>
        /// These are the event names that the helper methods send to the child nodes' state
        /// machines. The same string, such as show, can target several different nodes.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Leaves = "leaves";
            public const string Masks = "masks";
            public const string LeavesAndMasks = "leavesAndMasks";
            public const string TurnOff = "turnOff";
            public const string Income = "income";
            public const string Normal = "normal";
            public const string Progress = "progress";
            public const string Up = "up";
            public const string Disable = "disable";
            public const string Pressed = "pressed";
            public const string Free = "free";
            public const string Rooftop = "rooftop";
            public const string Bonus = "bonus";
            public const string Design = "design";
        }

        /// <summary>
        /// SetReward and HideMasks show leaves only while this is true.
        /// </summary>
        public bool ShowLeaves { get; set; } = true;
        public event Action<PalaceRoomItemData> OnStarClicked;

        public PalacePanelItemUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Recomputes the reward state with masks removed, using the leaves amount currently shown
        /// as text. If the text fails to parse, the amount is 0 and the reward turns off.
        /// </summary>
        public void HideMasks()
        {
            int.TryParse(_leafesAmount.TextLineRenderer.Text, out int leavesAmount);
            if (ShowLeaves && leavesAmount > 0)
                Reward_Leaves();
            else
                Reward_TurnOff();
        }

        public void SetItemData(AbstractNode itemImage, PalaceRoomItemData itemData, PalaceChapterType chapterType)
        {
            SetImage(itemImage);
            // A positive LeavesRewardFromPP takes precedence over LeavesReward: 0 and 15 give 15,
            // while 20 and 15 give 20.
            SetReward(itemData.LeavesRewardFromPP > 0 ? itemData.LeavesRewardFromPP : itemData.LeavesReward, itemData.MasksReward);
            SetPrice(itemData.CurrencyType, itemData.Price);
            SetButtonStyle(chapterType);

            // The handler captures this call's itemData, and each call adds another handler to
            // Clicked.
            _starButton.Clicked += () =>
            {
                OnStarClicked?.Invoke(itemData);
            };
        }

        private void SetImage(AbstractNode itemImage)
        {
            _itemsHolder.AddChild(itemImage);
            itemImage.CalculateBounds(BoundsCalculateOption.Accumulate);

            // Centers the image in the holder. For example, with a holder 200 wide and an image 80
            // wide, PositionX is 100 - 40 = 60. Bounds are accumulated first so the image rect
            // reflects its content.
            itemImage.TransformModel.PositionX = (float)(_itemsHolder.BoundingRect.Width / 2 - itemImage.BoundingRect.Width / 2);
            itemImage.TransformModel.PositionY = (float)(_itemsHolder.BoundingRect.Height / 2 - itemImage.BoundingRect.Height / 2);
        }

        private void SetReward(long leavesAmount, long masksAmount)
        {
            // Chooses one of four states: leaves with masks, leaves only, masks only, or off. For
            // example, ShowLeaves false with leaves 10 and masks 3 gives masks. Both amounts at 0
            // turn the reward off. The texts are written in every case, even when hidden.
            bool leavesCanBeShown = ShowLeaves && leavesAmount > 0;

            if (leavesCanBeShown && masksAmount > 0)
                Reward_LeavesAndMasks();
            else if (leavesCanBeShown)
                Reward_Leaves();
            else if (masksAmount > 0)
                Reward_Masks();
            else
                Reward_TurnOff();

            SetLeavesAmount(leavesAmount);
            SetMasksAmount(masksAmount);
        }

        public void SetLeavesAmount(long leavesAmount)
        {
            _leafesAmount.TextLineRenderer.Text = leavesAmount.ToString();
        }
        private void SetMasksAmount(long masksAmount)
        {
            _masksAmount.TextRenderer.Text = masksAmount.ToString();
        }
        private void SetPrice(VirtualCurrencyType currencyType, double price)
        {
            // Coins and Money set a style and write the price with default double formatting.
            // Unknown selects the free style and keeps the old text. Any other currency type
            // changes nothing.
            switch (currencyType)
            {
                case VirtualCurrencyType.Coins:
                    {
                        ButtonControl_Default();
                        _starAmount.TextLineRenderer.Text = price.ToString();
                        break;
                    }
                case VirtualCurrencyType.Money:
                    {
                        ButtonControl_Rooftop();
                        _starAmount.TextLineRenderer.Text = price.ToString();
                        break;
                    }
                case VirtualCurrencyType.Unknown:
                    {
                        ButtonControl_Free();
                        break;
                    }
            }
        }

        /// <summary>
        /// The double leaves effect is only the progress state of the leaves amount node.
        /// </summary>
        public void SetDoubleLeavesEffect()
        {
            LeavesAmount_Progress();
        }

        public void RemoveDoubleLeavesEffect()
        {
            LeavesAmount_Normal();
        }
    }
}
