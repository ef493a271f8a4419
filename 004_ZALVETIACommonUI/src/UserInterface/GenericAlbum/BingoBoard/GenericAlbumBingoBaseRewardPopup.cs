/*
 * Declares the abstract base for bingo reward popups: subclasses supply the collect event, the
 * scene holders for background, button, reward formula and flying coins, and a wrapper that runs a
 * task with the coins-flying sound, while daub info and bottom text default to doing nothing.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard;
using ZALVETIA.Common.UI.UserInterface.Popups;
using System.Threading.Tasks;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    public abstract class GenericAlbumBingoBaseRewardPopup : PopupV3Layout<Unit>, IBingoBoardRewardPopup
    {
        protected GenericAlbumBingoBaseRewardPopup(ContainerNode node) : base(node) { }
        public abstract event Action CollectClicked;
        public abstract ContainerNode BackgroundHolder { get; }
        public abstract ContainerNode ButtonBgHolder { get; }
        public abstract LinearLayoutGroupNode RewardFormulaHolder { get; }
        public abstract ContainerNode FlyingCoinsAnimationHolder { get; }
        public abstract Task ExecuteActionWithCoinsFlyingSound(Task action);

        public virtual void SetDaubInfoData(int wonBingoLines) { }

        public virtual void SetCompletionBottomText(string text)
        {
        }

        /// <summary>
        /// Returns true on every back-navigation request, whatever the popup's state.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }
    }
}
