/*
 * Base for album pot popups, built on the chest popup base with AlbumPotSummaryUiControl pages and
 * a ChestCloseResult. Subclasses supply buttons, holders, texts and visual actions through
 * abstract members, and the public properties simply wrap the abstract getters. Close always
 * writes the collapse checkbox state into the result. Dispose disposes the summary pages from the
 * page factory and empties their list before base disposal.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.Models;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    public abstract class BaseAlbumPotPopup : CollectiblesChestPopupBase<AlbumPotSummaryUiControl, ChestCloseResult>
    {
        public bool AceCardExists;
        protected bool IsTutorialPot;

        /// <summary>
        /// Kept as the concrete factory type so Dispose can reach SummaryPages; the base class
        /// keeps the same object only as a private ITutorialPageFactory.
        /// </summary>
        public CollectibleChestPageFactory SummaryPageFactory { get; }

        /// <summary>
        /// Returns null unless a subclass overrides it, and SetChestTitleIcon then does nothing.
        /// </summary>
        protected virtual ContainerNode TitleChestHolder { get; }

        protected BaseAlbumPotPopup(ContainerNode node, CollectibleChestPageFactory pageFactory) : base(node, pageFactory)
        {
            SummaryPageFactory = pageFactory;
        }

        public Action OpenAnimationFinished;

        protected override void OnInitialize()
        {
            // Subclass button setup runs before the base initialization.
            InitializeButtons();
            base.OnInitialize();
        }

        protected abstract void InitializeButtons();

        public override void Close(ChestCloseResult result)
        {
            // With no result given, the popup closes with CloseAction None but still reports the
            // checkbox state.
            if (result == null)
            {
                base.Close(new ChestCloseResult {CloseAction = ChestCloseAction.None, CollapseChestChoosed = CheckForCollapseOptionChecked()});
                return;
            }

            // The caller's result object is changed in place, and any CollapseChestChoosed it
            // carried is overwritten.
            result.CollapseChestChoosed = CheckForCollapseOptionChecked();
            base.Close(result);
        }

        public ContainerNode PotHolder
        {
            // Calls the abstract getter on each read; nothing is cached.
            get { return GetPotHolder(); }
        }

        protected abstract ContainerNode GetPotHolder();

        public ContainerNode WalkthroughtImageHolder
        {
            get { return GetItemImageBounds(); }
        }

        protected abstract ContainerNode GetItemImageBounds();

        public ContainerNode SparesAnimationHolder
        {
            get { return GetAnimationHolder(); }
        }

        protected abstract ContainerNode GetAnimationHolder();

        public BitmapTextNode SparesBalanceText
        {
            get { return GetSparesBalanceText(); }
        }

        protected abstract BitmapTextNode GetSparesBalanceText();

        public abstract void ShowSummaryArrows();

        public abstract void SetCardsCount(int value);

        public abstract void SetChestTitle(string name);

        public virtual void SetChestTitleIcon(WebImageNode openedChestIcon)
        {
            ContainerNode titleChestHolder = TitleChestHolder;
            if (titleChestHolder == null)
            {
                return;
            }
            // The icon goes into the holder through SetSingleChild; a missing holder skips it
            // without error.
            titleChestHolder.SetSingleChild(openedChestIcon);
        }
        
        public abstract void ShowTutorial();

        public abstract void SetWalkthroughtItemName(string name);
        public abstract void InitSummaryScroll(int summaryPageCount);

        public abstract void SetStarBalance(int starBalance);
        
        public abstract void SetButtonState(ChestType chestState);
        
        public abstract void SetInitTutorialIndicationState(int groupState);

        public abstract void SetRareness(int starCount);

        public abstract void SetPotSource(CollectiblesTriggerType triggerType);
        
        public abstract void ShowMoreItems();

        /// <summary>
        /// Does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void OpenExpandedChest()
        {
        }

        public abstract void SparesAnimationRight();
        public abstract void SparesAnimationMiddle();
        public abstract void SparesAnimationPhoenix();
        public abstract void SparesAnimationShow();

        public abstract void ShowCollapseChestCheckbox();

        public abstract void SetCollapseChestCheckboxState(bool state);

        public abstract bool CheckForCollapseOptionChecked();

        public abstract void DisableCloseButton();
       
        protected override void Dispose(bool disposing)
        {
            // Pages are disposed whether or not disposing is true.
            foreach (var item in SummaryPageFactory.SummaryPages)
            {
                item.Dispose();
            }
            // Clearing the list means a later CollectibleChestPageFactory.Dispose finds no pages,
            // so they are not disposed a second time.
            SummaryPageFactory.SummaryPages.Clear();

            base.Dispose(disposing);
        }
    }
}
