using System.Runtime.CompilerServices;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages
{
    public partial class DynamicGroupPageUiControl
    {
        protected ControlNode _cardLayoutTemplate;
        protected RenderStatesNode _itemStates13;
        protected ContainerNode _itemStates12;
        protected ContainerNode _itemStates11;
        protected ContainerNode _itemStates10;
        protected ContainerNode _itemStates9;
        protected ContainerNode _itemStates8;
        protected ContainerNode _itemStates7;
        protected ContainerNode _itemStates6;
        protected ContainerNode _itemStates5;
        protected ContainerNode _itemStates4;
        protected ContainerNode _itemStates3;
        protected ContainerNode _itemStates2;
        protected ContainerNode _itemStates1;
        protected ControlNode _powerInfoStates;
        protected ControlNode _soundsStatesContainer;
        protected ButtonNode _powerInfo;
        protected ControlNode _itemStates13bgStates;
        protected ControlNode _itemStates12bgStates;
        protected ControlNode _itemStates11bgStates;
        protected ControlNode _itemStates10bgStates;
        protected ControlNode _itemStates9bgStates;
        protected ControlNode _itemStates8bgStates;
        protected ControlNode _itemStates7bgStates;
        protected ControlNode _itemStates6bgStates;
        protected ControlNode _itemStates5bgStates;
        protected ControlNode _itemStates4bgStates;
        protected ControlNode _itemStates3bgStates;
        protected ControlNode _itemStates2bgStates;
        protected ControlNode _itemStates1bgStates;
        protected ControlNode _itemStates13item;
        protected ControlNode _itemStates12item;
        protected ControlNode _itemStates11item;
        protected ControlNode _itemStates10item;
        protected ControlNode _itemStates9item;
        protected ControlNode _itemStates8item;
        protected ControlNode _itemStates7item;
        protected ControlNode _itemStates6item;
        protected ControlNode _itemStates5item;
        protected ControlNode _itemStates4item;
        protected ControlNode _itemStates3item;
        protected ControlNode _itemStates2item;
        protected ControlNode _itemStates1item;
        protected ControlNode _itemStates13stars;
        protected ControlNode _itemStates12stars;
        protected ControlNode _itemStates11stars;
        protected ControlNode _itemStates10stars;
        protected ControlNode _itemStates9stars;
        protected ControlNode _itemStates8stars;
        protected ControlNode _itemStates7stars;
        protected ControlNode _itemStates6stars;
        protected ControlNode _itemStates5stars;
        protected ControlNode _itemStates4stars;
        protected ControlNode _itemStates3stars;
        protected ControlNode _itemStates2stars;
        protected ControlNode _itemStates1stars;
        protected ButtonNode _itemStates13Itembtn;
        protected ButtonNode _itemStates12Itembtn;
        protected ButtonNode _itemStates11Itembtn;
        protected ButtonNode _itemStates10Itembtn;
        protected ButtonNode _itemStates9Itembtn;
        protected ButtonNode _itemStates8Itembtn;
        protected ButtonNode _itemStates7Itembtn;
        protected ButtonNode _itemStates6Itembtn;
        protected ButtonNode _itemStates5Itembtn;
        protected ButtonNode _itemStates4Itembtn;
        protected ButtonNode _itemStates3Itembtn;
        protected ButtonNode _itemStates2Itembtn;
        protected ButtonNode _itemStates1Itembtn;
        protected ButtonNode _itemStates13starsBtn;
        protected ButtonNode _itemStates12starsBtn;
        protected ButtonNode _itemStates11starsBtn;
        protected ButtonNode _itemStates10starsBtn;
        protected ButtonNode _itemStates9starsBtn;
        protected ButtonNode _itemStates8starsBtn;
        protected ButtonNode _itemStates7starsBtn;
        protected ButtonNode _itemStates6starsBtn;
        protected ButtonNode _itemStates5starsBtn;
        protected ButtonNode _itemStates4starsBtn;
        protected ButtonNode _itemStates3starsBtn;
        protected ButtonNode _itemStates2starsBtn;
        protected ButtonNode _itemStates1starsBtn;
        protected ControlNode _itemStates13checkboxStates;
        protected ControlNode _itemStates12checkboxStates;
        protected ControlNode _itemStates11checkboxStates;
        protected ControlNode _itemStates10checkboxStates;
        protected ControlNode _itemStates9checkboxStates;
        protected ControlNode _itemStates8checkboxStates;
        protected ControlNode _itemStates7checkboxStates;
        protected ControlNode _itemStates6checkboxStates;
        protected ControlNode _itemStates5checkboxStates;
        protected ControlNode _itemStates4checkboxStates;
        protected ControlNode _itemStates3checkboxStates;
        protected ControlNode _itemStates2checkboxStates;
        protected ControlNode _itemStates1checkboxStates;
        protected ColorCorrectionNode _itemStates13itemimageHolder;
        protected ColorCorrectionNode _itemStates12itemimageHolder;
        protected ColorCorrectionNode _itemStates11itemimageHolder;
        protected ColorCorrectionNode _itemStates10itemimageHolder;
        protected ColorCorrectionNode _itemStates9itemimageHolder;
        protected ColorCorrectionNode _itemStates8itemimageHolder;
        protected ColorCorrectionNode _itemStates7itemimageHolder;
        protected ColorCorrectionNode _itemStates6itemimageHolder;
        protected ColorCorrectionNode _itemStates5itemimageHolder;
        protected ColorCorrectionNode _itemStates4itemimageHolder;
        protected ColorCorrectionNode _itemStates3itemimageHolder;
        protected ColorCorrectionNode _itemStates2itemimageHolder;
        protected ColorCorrectionNode _itemStates1itemimageHolder;
        protected CheckBoxNode _itemStates13checkboxStatescheckbox;
        protected CheckBoxNode _itemStates12checkboxStatescheckbox;
        protected CheckBoxNode _itemStates11checkboxStatescheckbox;
        protected CheckBoxNode _itemStates10checkboxStatescheckbox;
        protected CheckBoxNode _itemStates9checkboxStatescheckbox;
        protected CheckBoxNode _itemStates8checkboxStatescheckbox;
        protected CheckBoxNode _itemStates7checkboxStatescheckbox;
        protected CheckBoxNode _itemStates6checkboxStatescheckbox;
        protected CheckBoxNode _itemStates5checkboxStatescheckbox;
        protected CheckBoxNode _itemStates4checkboxStatescheckbox;
        protected CheckBoxNode _itemStates3checkboxStatescheckbox;
        protected CheckBoxNode _itemStates2checkboxStatescheckbox;
        protected CheckBoxNode _itemStates1checkboxStatescheckbox;

        public void CardLayoutTemplate_11Common1Pegasus()
        {
            _cardLayoutTemplate.StateMachine.SendEvent("11Common1Pegasus");
        }

        public void CardLayoutTemplate_12Common1Pegasus()
        {
            _cardLayoutTemplate.StateMachine.SendEvent("12Common1Pegasus");
        }

        public void CardLayoutTemplate_11Common2Pegasus()
        {
            _cardLayoutTemplate.StateMachine.SendEvent("11Common2Pegasus");
        }

        public void ItemStates13bgStates_NotCollected()
        {
            _itemStates13bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates13bgStates_Collected()
        {
            _itemStates13bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates13bgStates_Empty()
        {
            _itemStates13bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates13item_NotCollected()
        {
            _itemStates13item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates13item_CollectedAnim()
        {
            _itemStates13item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates13item_Collected()
        {
            _itemStates13item.StateMachine.SendEvent("collected");
        }

        public void ItemStates13stars_Default()
        {
            _itemStates13stars.StateMachine.SendEvent("default");
        }

        public void ItemStates13stars_1StarsDark()
        {
            _itemStates13stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates13stars_1Stars()
        {
            _itemStates13stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates13stars_1StarsAnim()
        {
            _itemStates13stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates13stars_2StarsAnim()
        {
            _itemStates13stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates13stars_2Stars()
        {
            _itemStates13stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates13stars_2StarsDark()
        {
            _itemStates13stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates13stars_3StarsAnim()
        {
            _itemStates13stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates13stars_3Stars()
        {
            _itemStates13stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates13stars_3StarsDark()
        {
            _itemStates13stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates13stars_4StarsAnim()
        {
            _itemStates13stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates13stars_4Stars()
        {
            _itemStates13stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates13stars_4StarsDark()
        {
            _itemStates13stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates13stars_5StarsAnim()
        {
            _itemStates13stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates13stars_5Stars()
        {
            _itemStates13stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates13stars_5StarsDark()
        {
            _itemStates13stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates13Itembtn_Up()
        {
            _itemStates13Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates13starsBtn_Up()
        {
            _itemStates13starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates13checkboxStates_Default()
        {
            _itemStates13checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates13checkboxStates_NotCollected()
        {
            _itemStates13checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates13checkboxStates_Collected()
        {
            _itemStates13checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates13checkboxStatescheckbox_Up()
        {
            _itemStates13checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates12bgStates_NotCollected()
        {
            _itemStates12bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates12bgStates_Collected()
        {
            _itemStates12bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates12bgStates_Empty()
        {
            _itemStates12bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates12item_NotCollected()
        {
            _itemStates12item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates12item_CollectedAnim()
        {
            _itemStates12item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates12item_Collected()
        {
            _itemStates12item.StateMachine.SendEvent("collected");
        }

        public void ItemStates12stars_Default()
        {
            _itemStates12stars.StateMachine.SendEvent("default");
        }

        public void ItemStates12stars_1StarsDark()
        {
            _itemStates12stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates12stars_1Stars()
        {
            _itemStates12stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates12stars_1StarsAnim()
        {
            _itemStates12stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates12stars_2StarsAnim()
        {
            _itemStates12stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates12stars_2Stars()
        {
            _itemStates12stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates12stars_2StarsDark()
        {
            _itemStates12stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates12stars_3StarsAnim()
        {
            _itemStates12stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates12stars_3Stars()
        {
            _itemStates12stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates12stars_3StarsDark()
        {
            _itemStates12stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates12stars_4StarsAnim()
        {
            _itemStates12stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates12stars_4Stars()
        {
            _itemStates12stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates12stars_4StarsDark()
        {
            _itemStates12stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates12stars_5StarsAnim()
        {
            _itemStates12stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates12stars_5Stars()
        {
            _itemStates12stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates12stars_5StarsDark()
        {
            _itemStates12stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates12Itembtn_Up()
        {
            _itemStates12Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates12starsBtn_Up()
        {
            _itemStates12starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates12checkboxStates_Default()
        {
            _itemStates12checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates12checkboxStates_NotCollected()
        {
            _itemStates12checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates12checkboxStates_Collected()
        {
            _itemStates12checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates12checkboxStatescheckbox_Up()
        {
            _itemStates12checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates11bgStates_NotCollected()
        {
            _itemStates11bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates11bgStates_Collected()
        {
            _itemStates11bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates11bgStates_Empty()
        {
            _itemStates11bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates11item_NotCollected()
        {
            _itemStates11item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates11item_CollectedAnim()
        {
            _itemStates11item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates11item_Collected()
        {
            _itemStates11item.StateMachine.SendEvent("collected");
        }

        public void ItemStates11stars_Default()
        {
            _itemStates11stars.StateMachine.SendEvent("default");
        }

        public void ItemStates11stars_1StarsDark()
        {
            _itemStates11stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates11stars_1Stars()
        {
            _itemStates11stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates11stars_1StarsAnim()
        {
            _itemStates11stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates11stars_2StarsAnim()
        {
            _itemStates11stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates11stars_2Stars()
        {
            _itemStates11stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates11stars_2StarsDark()
        {
            _itemStates11stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates11stars_3StarsAnim()
        {
            _itemStates11stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates11stars_3Stars()
        {
            _itemStates11stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates11stars_3StarsDark()
        {
            _itemStates11stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates11stars_4StarsAnim()
        {
            _itemStates11stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates11stars_4Stars()
        {
            _itemStates11stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates11stars_4StarsDark()
        {
            _itemStates11stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates11stars_5StarsAnim()
        {
            _itemStates11stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates11stars_5Stars()
        {
            _itemStates11stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates11stars_5StarsDark()
        {
            _itemStates11stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates11Itembtn_Up()
        {
            _itemStates11Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates11starsBtn_Up()
        {
            _itemStates11starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates11checkboxStates_Default()
        {
            _itemStates11checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates11checkboxStates_NotCollected()
        {
            _itemStates11checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates11checkboxStates_Collected()
        {
            _itemStates11checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates11checkboxStatescheckbox_Up()
        {
            _itemStates11checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates10bgStates_NotCollected()
        {
            _itemStates10bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates10bgStates_Collected()
        {
            _itemStates10bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates10bgStates_Empty()
        {
            _itemStates10bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates10item_NotCollected()
        {
            _itemStates10item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates10item_CollectedAnim()
        {
            _itemStates10item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates10item_Collected()
        {
            _itemStates10item.StateMachine.SendEvent("collected");
        }

        public void ItemStates10stars_Default()
        {
            _itemStates10stars.StateMachine.SendEvent("default");
        }

        public void ItemStates10stars_1StarsDark()
        {
            _itemStates10stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates10stars_1Stars()
        {
            _itemStates10stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates10stars_1StarsAnim()
        {
            _itemStates10stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates10stars_2StarsAnim()
        {
            _itemStates10stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates10stars_2Stars()
        {
            _itemStates10stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates10stars_2StarsDark()
        {
            _itemStates10stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates10stars_3StarsAnim()
        {
            _itemStates10stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates10stars_3Stars()
        {
            _itemStates10stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates10stars_3StarsDark()
        {
            _itemStates10stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates10stars_4StarsAnim()
        {
            _itemStates10stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates10stars_4Stars()
        {
            _itemStates10stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates10stars_4StarsDark()
        {
            _itemStates10stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates10stars_5StarsAnim()
        {
            _itemStates10stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates10stars_5Stars()
        {
            _itemStates10stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates10stars_5StarsDark()
        {
            _itemStates10stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates10Itembtn_Up()
        {
            _itemStates10Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates10starsBtn_Up()
        {
            _itemStates10starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates10checkboxStates_Default()
        {
            _itemStates10checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates10checkboxStates_NotCollected()
        {
            _itemStates10checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates10checkboxStates_Collected()
        {
            _itemStates10checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates10checkboxStatescheckbox_Up()
        {
            _itemStates10checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates9bgStates_NotCollected()
        {
            _itemStates9bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates9bgStates_Collected()
        {
            _itemStates9bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates9bgStates_Empty()
        {
            _itemStates9bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates9item_NotCollected()
        {
            _itemStates9item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates9item_CollectedAnim()
        {
            _itemStates9item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates9item_Collected()
        {
            _itemStates9item.StateMachine.SendEvent("collected");
        }

        public void ItemStates9stars_Default()
        {
            _itemStates9stars.StateMachine.SendEvent("default");
        }

        public void ItemStates9stars_1StarsDark()
        {
            _itemStates9stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates9stars_1Stars()
        {
            _itemStates9stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates9stars_1StarsAnim()
        {
            _itemStates9stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates9stars_2StarsAnim()
        {
            _itemStates9stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates9stars_2Stars()
        {
            _itemStates9stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates9stars_2StarsDark()
        {
            _itemStates9stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates9stars_3StarsAnim()
        {
            _itemStates9stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates9stars_3Stars()
        {
            _itemStates9stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates9stars_3StarsDark()
        {
            _itemStates9stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates9stars_4StarsAnim()
        {
            _itemStates9stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates9stars_4Stars()
        {
            _itemStates9stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates9stars_4StarsDark()
        {
            _itemStates9stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates9stars_5StarsAnim()
        {
            _itemStates9stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates9stars_5Stars()
        {
            _itemStates9stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates9stars_5StarsDark()
        {
            _itemStates9stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates9Itembtn_Up()
        {
            _itemStates9Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates9starsBtn_Up()
        {
            _itemStates9starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates9checkboxStates_Default()
        {
            _itemStates9checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates9checkboxStates_NotCollected()
        {
            _itemStates9checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates9checkboxStates_Collected()
        {
            _itemStates9checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates9checkboxStatescheckbox_Up()
        {
            _itemStates9checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates8bgStates_NotCollected()
        {
            _itemStates8bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates8bgStates_Collected()
        {
            _itemStates8bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates8bgStates_Empty()
        {
            _itemStates8bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates8item_NotCollected()
        {
            _itemStates8item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates8item_CollectedAnim()
        {
            _itemStates8item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates8item_Collected()
        {
            _itemStates8item.StateMachine.SendEvent("collected");
        }

        public void ItemStates8stars_Default()
        {
            _itemStates8stars.StateMachine.SendEvent("default");
        }

        public void ItemStates8stars_1StarsDark()
        {
            _itemStates8stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates8stars_1Stars()
        {
            _itemStates8stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates8stars_1StarsAnim()
        {
            _itemStates8stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates8stars_2StarsAnim()
        {
            _itemStates8stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates8stars_2Stars()
        {
            _itemStates8stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates8stars_2StarsDark()
        {
            _itemStates8stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates8stars_3StarsAnim()
        {
            _itemStates8stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates8stars_3Stars()
        {
            _itemStates8stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates8stars_3StarsDark()
        {
            _itemStates8stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates8stars_4StarsAnim()
        {
            _itemStates8stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates8stars_4Stars()
        {
            _itemStates8stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates8stars_4StarsDark()
        {
            _itemStates8stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates8stars_5StarsAnim()
        {
            _itemStates8stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates8stars_5Stars()
        {
            _itemStates8stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates8stars_5StarsDark()
        {
            _itemStates8stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates8Itembtn_Up()
        {
            _itemStates8Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates8starsBtn_Up()
        {
            _itemStates8starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates8checkboxStates_Default()
        {
            _itemStates8checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates8checkboxStates_NotCollected()
        {
            _itemStates8checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates8checkboxStates_Collected()
        {
            _itemStates8checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates8checkboxStatescheckbox_Up()
        {
            _itemStates8checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates7bgStates_NotCollected()
        {
            _itemStates7bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates7bgStates_Collected()
        {
            _itemStates7bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates7bgStates_Empty()
        {
            _itemStates7bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates7item_NotCollected()
        {
            _itemStates7item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates7item_CollectedAnim()
        {
            _itemStates7item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates7item_Collected()
        {
            _itemStates7item.StateMachine.SendEvent("collected");
        }

        public void ItemStates7stars_Default()
        {
            _itemStates7stars.StateMachine.SendEvent("default");
        }

        public void ItemStates7stars_1StarsDark()
        {
            _itemStates7stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates7stars_1Stars()
        {
            _itemStates7stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates7stars_1StarsAnim()
        {
            _itemStates7stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates7stars_2StarsAnim()
        {
            _itemStates7stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates7stars_2Stars()
        {
            _itemStates7stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates7stars_2StarsDark()
        {
            _itemStates7stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates7stars_3StarsAnim()
        {
            _itemStates7stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates7stars_3Stars()
        {
            _itemStates7stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates7stars_3StarsDark()
        {
            _itemStates7stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates7stars_4StarsAnim()
        {
            _itemStates7stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates7stars_4Stars()
        {
            _itemStates7stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates7stars_4StarsDark()
        {
            _itemStates7stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates7stars_5StarsAnim()
        {
            _itemStates7stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates7stars_5Stars()
        {
            _itemStates7stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates7stars_5StarsDark()
        {
            _itemStates7stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates7Itembtn_Up()
        {
            _itemStates7Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates7starsBtn_Up()
        {
            _itemStates7starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates7checkboxStates_Default()
        {
            _itemStates7checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates7checkboxStates_NotCollected()
        {
            _itemStates7checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates7checkboxStates_Collected()
        {
            _itemStates7checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates7checkboxStatescheckbox_Up()
        {
            _itemStates7checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates6bgStates_NotCollected()
        {
            _itemStates6bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates6bgStates_Collected()
        {
            _itemStates6bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates6bgStates_Empty()
        {
            _itemStates6bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates6item_NotCollected()
        {
            _itemStates6item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates6item_CollectedAnim()
        {
            _itemStates6item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates6item_Collected()
        {
            _itemStates6item.StateMachine.SendEvent("collected");
        }

        public void ItemStates6stars_Default()
        {
            _itemStates6stars.StateMachine.SendEvent("default");
        }

        public void ItemStates6stars_1StarsDark()
        {
            _itemStates6stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates6stars_1Stars()
        {
            _itemStates6stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates6stars_1StarsAnim()
        {
            _itemStates6stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates6stars_2StarsAnim()
        {
            _itemStates6stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates6stars_2Stars()
        {
            _itemStates6stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates6stars_2StarsDark()
        {
            _itemStates6stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates6stars_3StarsAnim()
        {
            _itemStates6stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates6stars_3Stars()
        {
            _itemStates6stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates6stars_3StarsDark()
        {
            _itemStates6stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates6stars_4StarsAnim()
        {
            _itemStates6stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates6stars_4Stars()
        {
            _itemStates6stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates6stars_4StarsDark()
        {
            _itemStates6stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates6stars_5StarsAnim()
        {
            _itemStates6stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates6stars_5Stars()
        {
            _itemStates6stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates6stars_5StarsDark()
        {
            _itemStates6stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates6Itembtn_Up()
        {
            _itemStates6Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates6starsBtn_Up()
        {
            _itemStates6starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates6checkboxStates_Default()
        {
            _itemStates6checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates6checkboxStates_NotCollected()
        {
            _itemStates6checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates6checkboxStates_Collected()
        {
            _itemStates6checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates6checkboxStatescheckbox_Up()
        {
            _itemStates6checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates5bgStates_NotCollected()
        {
            _itemStates5bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates5bgStates_Collected()
        {
            _itemStates5bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates5bgStates_Empty()
        {
            _itemStates5bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates5item_NotCollected()
        {
            _itemStates5item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates5item_CollectedAnim()
        {
            _itemStates5item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates5item_Collected()
        {
            _itemStates5item.StateMachine.SendEvent("collected");
        }

        public void ItemStates5stars_Default()
        {
            _itemStates5stars.StateMachine.SendEvent("default");
        }

        public void ItemStates5stars_1StarsDark()
        {
            _itemStates5stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates5stars_1Stars()
        {
            _itemStates5stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates5stars_1StarsAnim()
        {
            _itemStates5stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates5stars_2StarsAnim()
        {
            _itemStates5stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates5stars_2Stars()
        {
            _itemStates5stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates5stars_2StarsDark()
        {
            _itemStates5stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates5stars_3StarsAnim()
        {
            _itemStates5stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates5stars_3Stars()
        {
            _itemStates5stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates5stars_3StarsDark()
        {
            _itemStates5stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates5stars_4StarsAnim()
        {
            _itemStates5stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates5stars_4Stars()
        {
            _itemStates5stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates5stars_4StarsDark()
        {
            _itemStates5stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates5stars_5StarsAnim()
        {
            _itemStates5stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates5stars_5Stars()
        {
            _itemStates5stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates5stars_5StarsDark()
        {
            _itemStates5stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates5Itembtn_Up()
        {
            _itemStates5Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates5starsBtn_Up()
        {
            _itemStates5starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates5checkboxStates_Default()
        {
            _itemStates5checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates5checkboxStates_NotCollected()
        {
            _itemStates5checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates5checkboxStates_Collected()
        {
            _itemStates5checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates5checkboxStatescheckbox_Up()
        {
            _itemStates5checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates4bgStates_NotCollected()
        {
            _itemStates4bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates4bgStates_Collected()
        {
            _itemStates4bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates4bgStates_Empty()
        {
            _itemStates4bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates4item_NotCollected()
        {
            _itemStates4item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates4item_CollectedAnim()
        {
            _itemStates4item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates4item_Collected()
        {
            _itemStates4item.StateMachine.SendEvent("collected");
        }

        public void ItemStates4stars_Default()
        {
            _itemStates4stars.StateMachine.SendEvent("default");
        }

        public void ItemStates4stars_1StarsDark()
        {
            _itemStates4stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates4stars_1Stars()
        {
            _itemStates4stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates4stars_1StarsAnim()
        {
            _itemStates4stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates4stars_2StarsAnim()
        {
            _itemStates4stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates4stars_2Stars()
        {
            _itemStates4stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates4stars_2StarsDark()
        {
            _itemStates4stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates4stars_3StarsAnim()
        {
            _itemStates4stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates4stars_3Stars()
        {
            _itemStates4stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates4stars_3StarsDark()
        {
            _itemStates4stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates4stars_4StarsAnim()
        {
            _itemStates4stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates4stars_4Stars()
        {
            _itemStates4stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates4stars_4StarsDark()
        {
            _itemStates4stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates4stars_5StarsAnim()
        {
            _itemStates4stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates4stars_5Stars()
        {
            _itemStates4stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates4stars_5StarsDark()
        {
            _itemStates4stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates4Itembtn_Up()
        {
            _itemStates4Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates4starsBtn_Up()
        {
            _itemStates4starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates4checkboxStates_Default()
        {
            _itemStates4checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates4checkboxStates_NotCollected()
        {
            _itemStates4checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates4checkboxStates_Collected()
        {
            _itemStates4checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates4checkboxStatescheckbox_Up()
        {
            _itemStates4checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates3bgStates_NotCollected()
        {
            _itemStates3bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates3bgStates_Collected()
        {
            _itemStates3bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates3bgStates_Empty()
        {
            _itemStates3bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates3item_NotCollected()
        {
            _itemStates3item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates3item_CollectedAnim()
        {
            _itemStates3item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates3item_Collected()
        {
            _itemStates3item.StateMachine.SendEvent("collected");
        }

        public void ItemStates3stars_Default()
        {
            _itemStates3stars.StateMachine.SendEvent("default");
        }

        public void ItemStates3stars_1StarsDark()
        {
            _itemStates3stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates3stars_1Stars()
        {
            _itemStates3stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates3stars_1StarsAnim()
        {
            _itemStates3stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates3stars_2StarsAnim()
        {
            _itemStates3stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates3stars_2Stars()
        {
            _itemStates3stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates3stars_2StarsDark()
        {
            _itemStates3stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates3stars_3StarsAnim()
        {
            _itemStates3stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates3stars_3Stars()
        {
            _itemStates3stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates3stars_3StarsDark()
        {
            _itemStates3stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates3stars_4StarsAnim()
        {
            _itemStates3stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates3stars_4Stars()
        {
            _itemStates3stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates3stars_4StarsDark()
        {
            _itemStates3stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates3stars_5StarsAnim()
        {
            _itemStates3stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates3stars_5Stars()
        {
            _itemStates3stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates3stars_5StarsDark()
        {
            _itemStates3stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates3Itembtn_Up()
        {
            _itemStates3Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates3starsBtn_Up()
        {
            _itemStates3starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates3checkboxStates_Default()
        {
            _itemStates3checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates3checkboxStates_NotCollected()
        {
            _itemStates3checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates3checkboxStates_Collected()
        {
            _itemStates3checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates3checkboxStatescheckbox_Up()
        {
            _itemStates3checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates2bgStates_NotCollected()
        {
            _itemStates2bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates2bgStates_Collected()
        {
            _itemStates2bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates2bgStates_Empty()
        {
            _itemStates2bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates2item_NotCollected()
        {
            _itemStates2item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates2item_CollectedAnim()
        {
            _itemStates2item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates2item_Collected()
        {
            _itemStates2item.StateMachine.SendEvent("collected");
        }

        public void ItemStates2stars_Default()
        {
            _itemStates2stars.StateMachine.SendEvent("default");
        }

        public void ItemStates2stars_1StarsDark()
        {
            _itemStates2stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates2stars_1Stars()
        {
            _itemStates2stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates2stars_1StarsAnim()
        {
            _itemStates2stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates2stars_2StarsAnim()
        {
            _itemStates2stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates2stars_2Stars()
        {
            _itemStates2stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates2stars_2StarsDark()
        {
            _itemStates2stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates2stars_3StarsAnim()
        {
            _itemStates2stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates2stars_3Stars()
        {
            _itemStates2stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates2stars_3StarsDark()
        {
            _itemStates2stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates2stars_4StarsAnim()
        {
            _itemStates2stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates2stars_4Stars()
        {
            _itemStates2stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates2stars_4StarsDark()
        {
            _itemStates2stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates2stars_5StarsAnim()
        {
            _itemStates2stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates2stars_5Stars()
        {
            _itemStates2stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates2stars_5StarsDark()
        {
            _itemStates2stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates2Itembtn_Up()
        {
            _itemStates2Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates2starsBtn_Up()
        {
            _itemStates2starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates2checkboxStates_Default()
        {
            _itemStates2checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates2checkboxStates_NotCollected()
        {
            _itemStates2checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates2checkboxStates_Collected()
        {
            _itemStates2checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates2checkboxStatescheckbox_Up()
        {
            _itemStates2checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void ItemStates1bgStates_NotCollected()
        {
            _itemStates1bgStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates1bgStates_Collected()
        {
            _itemStates1bgStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates1bgStates_Empty()
        {
            _itemStates1bgStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates1item_NotCollected()
        {
            _itemStates1item.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates1item_CollectedAnim()
        {
            _itemStates1item.StateMachine.SendEvent("collected_anim");
        }

        public void ItemStates1item_Collected()
        {
            _itemStates1item.StateMachine.SendEvent("collected");
        }

        public void ItemStates1stars_Default()
        {
            _itemStates1stars.StateMachine.SendEvent("default");
        }

        public void ItemStates1stars_1StarsDark()
        {
            _itemStates1stars.StateMachine.SendEvent("1_stars_dark");
        }

        public void ItemStates1stars_1Stars()
        {
            _itemStates1stars.StateMachine.SendEvent("1_stars");
        }

        public void ItemStates1stars_1StarsAnim()
        {
            _itemStates1stars.StateMachine.SendEvent("1_stars_anim");
        }

        public void ItemStates1stars_2StarsAnim()
        {
            _itemStates1stars.StateMachine.SendEvent("2_stars_anim");
        }

        public void ItemStates1stars_2Stars()
        {
            _itemStates1stars.StateMachine.SendEvent("2_stars");
        }

        public void ItemStates1stars_2StarsDark()
        {
            _itemStates1stars.StateMachine.SendEvent("2_stars_dark");
        }

        public void ItemStates1stars_3StarsAnim()
        {
            _itemStates1stars.StateMachine.SendEvent("3_stars_anim");
        }

        public void ItemStates1stars_3Stars()
        {
            _itemStates1stars.StateMachine.SendEvent("3_stars");
        }

        public void ItemStates1stars_3StarsDark()
        {
            _itemStates1stars.StateMachine.SendEvent("3_stars_dark");
        }

        public void ItemStates1stars_4StarsAnim()
        {
            _itemStates1stars.StateMachine.SendEvent("4_stars_anim");
        }

        public void ItemStates1stars_4Stars()
        {
            _itemStates1stars.StateMachine.SendEvent("4_stars");
        }

        public void ItemStates1stars_4StarsDark()
        {
            _itemStates1stars.StateMachine.SendEvent("4_stars_dark");
        }

        public void ItemStates1stars_5StarsAnim()
        {
            _itemStates1stars.StateMachine.SendEvent("5_stars_anim");
        }

        public void ItemStates1stars_5Stars()
        {
            _itemStates1stars.StateMachine.SendEvent("5_stars");
        }

        public void ItemStates1stars_5StarsDark()
        {
            _itemStates1stars.StateMachine.SendEvent("5_stars_dark");
        }

        public void ItemStates1Itembtn_Up()
        {
            _itemStates1Itembtn.StateMachine.SendEvent("up");
        }

        public void ItemStates1starsBtn_Up()
        {
            _itemStates1starsBtn.StateMachine.SendEvent("up");
        }

        public void ItemStates1checkboxStates_Default()
        {
            _itemStates1checkboxStates.StateMachine.SendEvent("default");
        }

        public void ItemStates1checkboxStates_NotCollected()
        {
            _itemStates1checkboxStates.StateMachine.SendEvent("not_collected");
        }

        public void ItemStates1checkboxStates_Collected()
        {
            _itemStates1checkboxStates.StateMachine.SendEvent("collected");
        }

        public void ItemStates1checkboxStatescheckbox_Up()
        {
            _itemStates1checkboxStatescheckbox.StateMachine.SendEvent("up");
        }

        public void PowerInfoStates_Off()
        {
            _powerInfoStates.StateMachine.SendEvent("off");
        }

        public void PowerInfoStates_On()
        {
            _powerInfoStates.StateMachine.SendEvent("on");
        }

        public void PowerInfo_Up()
        {
            _powerInfo.StateMachine.SendEvent("up");
        }

        public void SoundsStatesContainer_HideNewSound()
        {
            _soundsStatesContainer.StateMachine.SendEvent("hideNewSound");
        }

        public void SoundsStatesContainer_PlayNewSound()
        {
            _soundsStatesContainer.StateMachine.SendEvent("playNewSound");
        }

        protected override void InitializeComponents()
        {
            _cardLayoutTemplate = _sceneObject.FindById<ControlNode>("cardLayoutTemplate");
            _itemStates13 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates13");
            _itemStates12 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates12");
            _itemStates11 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates11");
            _itemStates10 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates10");
            _itemStates9 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates9");
            _itemStates8 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates8");
            _itemStates7 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates7");
            _itemStates6 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates6");
            _itemStates5 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates5");
            _itemStates4 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates4");
            _itemStates3 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates3");
            _itemStates2 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates2");
            _itemStates1 = _cardLayoutTemplate.FindById<ContainerNode>("ItemStates1");
            _powerInfoStates = _cardLayoutTemplate.FindById<ControlNode>("powerInfoStates");
            _soundsStatesContainer = _cardLayoutTemplate.FindById<ControlNode>("soundsStatesContainer");
            _powerInfo = _powerInfoStates.FindById<ButtonNode>("powerInfo");
            _itemStates13bgStates = _itemStates13.FindById<ControlNode>("bgStates");
            _itemStates12bgStates = _itemStates12.FindById<ControlNode>("bgStates");
            _itemStates11bgStates = _itemStates11.FindById<ControlNode>("bgStates");
            _itemStates10bgStates = _itemStates10.FindById<ControlNode>("bgStates");
            _itemStates9bgStates = _itemStates9.FindById<ControlNode>("bgStates");
            _itemStates8bgStates = _itemStates8.FindById<ControlNode>("bgStates");
            _itemStates7bgStates = _itemStates7.FindById<ControlNode>("bgStates");
            _itemStates6bgStates = _itemStates6.FindById<ControlNode>("bgStates");
            _itemStates5bgStates = _itemStates5.FindById<ControlNode>("bgStates");
            _itemStates4bgStates = _itemStates4.FindById<ControlNode>("bgStates");
            _itemStates3bgStates = _itemStates3.FindById<ControlNode>("bgStates");
            _itemStates2bgStates = _itemStates2.FindById<ControlNode>("bgStates");
            _itemStates1bgStates = _itemStates1.FindById<ControlNode>("bgStates");
            _itemStates13item = _itemStates13.FindById<ControlNode>("item");
            _itemStates12item = _itemStates12.FindById<ControlNode>("item");
            _itemStates11item = _itemStates11.FindById<ControlNode>("item");
            _itemStates10item = _itemStates10.FindById<ControlNode>("item");
            _itemStates9item = _itemStates9.FindById<ControlNode>("item");
            _itemStates8item = _itemStates8.FindById<ControlNode>("item");
            _itemStates7item = _itemStates7.FindById<ControlNode>("item");
            _itemStates6item = _itemStates6.FindById<ControlNode>("item");
            _itemStates5item = _itemStates5.FindById<ControlNode>("item");
            _itemStates4item = _itemStates4.FindById<ControlNode>("item");
            _itemStates3item = _itemStates3.FindById<ControlNode>("item");
            _itemStates2item = _itemStates2.FindById<ControlNode>("item");
            _itemStates1item = _itemStates1.FindById<ControlNode>("item");
            _itemStates13stars = _itemStates13.FindById<ControlNode>("stars");
            _itemStates12stars = _itemStates12.FindById<ControlNode>("stars");
            _itemStates11stars = _itemStates11.FindById<ControlNode>("stars");
            _itemStates10stars = _itemStates10.FindById<ControlNode>("stars");
            _itemStates9stars = _itemStates9.FindById<ControlNode>("stars");
            _itemStates8stars = _itemStates8.FindById<ControlNode>("stars");
            _itemStates7stars = _itemStates7.FindById<ControlNode>("stars");
            _itemStates6stars = _itemStates6.FindById<ControlNode>("stars");
            _itemStates5stars = _itemStates5.FindById<ControlNode>("stars");
            _itemStates4stars = _itemStates4.FindById<ControlNode>("stars");
            _itemStates3stars = _itemStates3.FindById<ControlNode>("stars");
            _itemStates2stars = _itemStates2.FindById<ControlNode>("stars");
            _itemStates1stars = _itemStates1.FindById<ControlNode>("stars");
            _itemStates13Itembtn = _itemStates13.FindById<ButtonNode>("Itembtn");
            _itemStates12Itembtn = _itemStates12.FindById<ButtonNode>("Itembtn");
            _itemStates11Itembtn = _itemStates11.FindById<ButtonNode>("Itembtn");
            _itemStates10Itembtn = _itemStates10.FindById<ButtonNode>("Itembtn");
            _itemStates9Itembtn = _itemStates9.FindById<ButtonNode>("Itembtn");
            _itemStates8Itembtn = _itemStates8.FindById<ButtonNode>("Itembtn");
            _itemStates7Itembtn = _itemStates7.FindById<ButtonNode>("Itembtn");
            _itemStates6Itembtn = _itemStates6.FindById<ButtonNode>("Itembtn");
            _itemStates5Itembtn = _itemStates5.FindById<ButtonNode>("Itembtn");
            _itemStates4Itembtn = _itemStates4.FindById<ButtonNode>("Itembtn");
            _itemStates3Itembtn = _itemStates3.FindById<ButtonNode>("Itembtn");
            _itemStates2Itembtn = _itemStates2.FindById<ButtonNode>("Itembtn");
            _itemStates1Itembtn = _itemStates1.FindById<ButtonNode>("Itembtn");
            _itemStates13starsBtn = _itemStates13.FindById<ButtonNode>("starsBtn");
            _itemStates12starsBtn = _itemStates12.FindById<ButtonNode>("starsBtn");
            _itemStates11starsBtn = _itemStates11.FindById<ButtonNode>("starsBtn");
            _itemStates10starsBtn = _itemStates10.FindById<ButtonNode>("starsBtn");
            _itemStates9starsBtn = _itemStates9.FindById<ButtonNode>("starsBtn");
            _itemStates8starsBtn = _itemStates8.FindById<ButtonNode>("starsBtn");
            _itemStates7starsBtn = _itemStates7.FindById<ButtonNode>("starsBtn");
            _itemStates6starsBtn = _itemStates6.FindById<ButtonNode>("starsBtn");
            _itemStates5starsBtn = _itemStates5.FindById<ButtonNode>("starsBtn");
            _itemStates4starsBtn = _itemStates4.FindById<ButtonNode>("starsBtn");
            _itemStates3starsBtn = _itemStates3.FindById<ButtonNode>("starsBtn");
            _itemStates2starsBtn = _itemStates2.FindById<ButtonNode>("starsBtn");
            _itemStates1starsBtn = _itemStates1.FindById<ButtonNode>("starsBtn");
            _itemStates13checkboxStates = _itemStates13.FindById<ControlNode>("checkboxStates");
            _itemStates12checkboxStates = _itemStates12.FindById<ControlNode>("checkboxStates");
            _itemStates11checkboxStates = _itemStates11.FindById<ControlNode>("checkboxStates");
            _itemStates10checkboxStates = _itemStates10.FindById<ControlNode>("checkboxStates");
            _itemStates9checkboxStates = _itemStates9.FindById<ControlNode>("checkboxStates");
            _itemStates8checkboxStates = _itemStates8.FindById<ControlNode>("checkboxStates");
            _itemStates7checkboxStates = _itemStates7.FindById<ControlNode>("checkboxStates");
            _itemStates6checkboxStates = _itemStates6.FindById<ControlNode>("checkboxStates");
            _itemStates5checkboxStates = _itemStates5.FindById<ControlNode>("checkboxStates");
            _itemStates4checkboxStates = _itemStates4.FindById<ControlNode>("checkboxStates");
            _itemStates3checkboxStates = _itemStates3.FindById<ControlNode>("checkboxStates");
            _itemStates2checkboxStates = _itemStates2.FindById<ControlNode>("checkboxStates");
            _itemStates1checkboxStates = _itemStates1.FindById<ControlNode>("checkboxStates");
            _itemStates13itemimageHolder = _itemStates13item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates12itemimageHolder = _itemStates12item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates11itemimageHolder = _itemStates11item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates10itemimageHolder = _itemStates10item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates9itemimageHolder = _itemStates9item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates8itemimageHolder = _itemStates8item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates7itemimageHolder = _itemStates7item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates6itemimageHolder = _itemStates6item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates5itemimageHolder = _itemStates5item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates4itemimageHolder = _itemStates4item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates3itemimageHolder = _itemStates3item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates2itemimageHolder = _itemStates2item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates1itemimageHolder = _itemStates1item.FindById<ColorCorrectionNode>("imageHolder");
            _itemStates13checkboxStatescheckbox = _itemStates13checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates12checkboxStatescheckbox = _itemStates12checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates11checkboxStatescheckbox = _itemStates11checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates10checkboxStatescheckbox = _itemStates10checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates9checkboxStatescheckbox = _itemStates9checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates8checkboxStatescheckbox = _itemStates8checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates7checkboxStatescheckbox = _itemStates7checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates6checkboxStatescheckbox = _itemStates6checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates5checkboxStatescheckbox = _itemStates5checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates4checkboxStatescheckbox = _itemStates4checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates3checkboxStatescheckbox = _itemStates3checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates2checkboxStatescheckbox = _itemStates2checkboxStates.FindById<CheckBoxNode>("checkbox");
            _itemStates1checkboxStatescheckbox = _itemStates1checkboxStates.FindById<CheckBoxNode>("checkbox");
            base.InitializeComponents();
        }
    }
}
