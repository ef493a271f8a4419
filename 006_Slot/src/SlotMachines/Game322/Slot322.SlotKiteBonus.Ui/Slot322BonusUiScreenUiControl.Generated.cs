/*
 * Gives named methods that send fixed event strings to the state machines of nodes in the kite
 * bonus popup scene, and finds those nodes by id in the scene tree. InitializeComponents walks the
 * tree from parent to child, so each field it searches under must already be set earlier in the
 * same method. The wrapper methods then need those fields to be set. Items 0 to 3 share the same
 * child layout (sizes, size text and value text), but kite layers are looked up only for items 0
 * to 2. The only state here is the node fields declared in the other part of the class.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Ui
{
    public partial class Slot322BonusUiScreenUiControl
    {
        /// <summary>
        /// The page machine takes "default", "intro", "game" and "win". The other part of the class
        /// posts "intro", "win" and "default" to it asynchronously instead of calling these
        /// wrappers.
        /// </summary>
        public void Page_Default() => _page.StateMachine.SendEvent("default");
        public void Page_Intro() => _page.StateMachine.SendEvent("intro");
        public void Page_Game() => _page.StateMachine.SendEvent("game");
        public void Page_Win() => _page.StateMachine.SendEvent("win");

        /// <summary>
        /// Item 3 is the item the golden kite path fills. That path enters its "play" state through
        /// the state's EnterAction, not through this wrapper.
        /// </summary>
        public void Item3_Default() => _item_3.StateMachine.SendEvent("default");
        public void Item3_Play() => _item_3.StateMachine.SendEvent("play");

        /// <summary>
        /// The five size states match reward sizes 0 to 4. The regular kite path picks "size_{n}"
        /// from the reward's Size, and the golden path always calls Size4.
        /// </summary>
        public void Item3sizes_Size0() => _item_3sizes.StateMachine.SendEvent("size_0");
        public void Item3sizes_Size1() => _item_3sizes.StateMachine.SendEvent("size_1");
        public void Item3sizes_Size2() => _item_3sizes.StateMachine.SendEvent("size_2");
        public void Item3sizes_Size3() => _item_3sizes.StateMachine.SendEvent("size_3");
        public void Item3sizes_Size4() => _item_3sizes.StateMachine.SendEvent("size_4");

        /// <summary>
        /// Text size states pair with the size states above and use the same index 0 to 4. The
        /// golden path calls TxtSize3_Txt4 together with Item3sizes_Size4.
        /// </summary>
        public void TxtSize3_Txt0() => _txt_size_3.StateMachine.SendEvent("txt_0");
        public void TxtSize3_Txt1() => _txt_size_3.StateMachine.SendEvent("txt_1");
        public void TxtSize3_Txt2() => _txt_size_3.StateMachine.SendEvent("txt_2");
        public void TxtSize3_Txt3() => _txt_size_3.StateMachine.SendEvent("txt_3");
        public void TxtSize3_Txt4() => _txt_size_3.StateMachine.SendEvent("txt_4");

        /// <summary>
        /// "value_3" selects the plain value display, and "jp_23" to "jp_26" are jackpot variants.
        /// The regular kite path picks a jp_ state from the prize's kite symbol when a reward is a
        /// jackpot.
        /// </summary>
        public void ItemValues3_Value3() => _item_values_3.StateMachine.SendEvent("value_3");
        public void ItemValues3_Jp23() => _item_values_3.StateMachine.SendEvent("jp_23");
        public void ItemValues3_Jp24() => _item_values_3.StateMachine.SendEvent("jp_24");
        public void ItemValues3_Jp25() => _item_values_3.StateMachine.SendEvent("jp_25");
        public void ItemValues3_Jp26() => _item_values_3.StateMachine.SendEvent("jp_26");

        /// <summary>
        /// Items 2, 1 and 0 repeat the pattern of item 3. Each item has its own nodes, so an event
        /// sent here changes only item 2.
        /// </summary>
        public void Item2_Default() => _item_2.StateMachine.SendEvent("default");
        public void Item2_Play() => _item_2.StateMachine.SendEvent("play");

        public void Item2sizes_Size0() => _item_2sizes.StateMachine.SendEvent("size_0");
        public void Item2sizes_Size1() => _item_2sizes.StateMachine.SendEvent("size_1");
        public void Item2sizes_Size2() => _item_2sizes.StateMachine.SendEvent("size_2");
        public void Item2sizes_Size3() => _item_2sizes.StateMachine.SendEvent("size_3");
        public void Item2sizes_Size4() => _item_2sizes.StateMachine.SendEvent("size_4");

        /// <summary>
        /// Kite states "kite_23" to "kite_26" match prize symbols. The kite path sends "default"
        /// first and then "kite_{symbol}", so an item reused by a later reward starts from the
        /// default kite. Item 3 has no kites wrappers because no kites node is found under it.
        /// </summary>
        public void Item2sizeskites_Default() => _item_2sizeskites.StateMachine.SendEvent("default");
        public void Item2sizeskites_Kite23() => _item_2sizeskites.StateMachine.SendEvent("kite_23");
        public void Item2sizeskites_Kite24() => _item_2sizeskites.StateMachine.SendEvent("kite_24");
        public void Item2sizeskites_Kite25() => _item_2sizeskites.StateMachine.SendEvent("kite_25");
        public void Item2sizeskites_Kite26() => _item_2sizeskites.StateMachine.SendEvent("kite_26");

        public void TxtSize2_Txt0() => _txt_size_2.StateMachine.SendEvent("txt_0");
        public void TxtSize2_Txt1() => _txt_size_2.StateMachine.SendEvent("txt_1");
        public void TxtSize2_Txt2() => _txt_size_2.StateMachine.SendEvent("txt_2");
        public void TxtSize2_Txt3() => _txt_size_2.StateMachine.SendEvent("txt_3");
        public void TxtSize2_Txt4() => _txt_size_2.StateMachine.SendEvent("txt_4");

        /// <summary>
        /// The state id "value_2" carries the item number, while the jackpot ids "jp_23" to "jp_26"
        /// are the same for every item.
        /// </summary>
        public void ItemValues2_Value2() => _item_values_2.StateMachine.SendEvent("value_2");
        public void ItemValues2_Jp23() => _item_values_2.StateMachine.SendEvent("jp_23");
        public void ItemValues2_Jp24() => _item_values_2.StateMachine.SendEvent("jp_24");
        public void ItemValues2_Jp25() => _item_values_2.StateMachine.SendEvent("jp_25");
        public void ItemValues2_Jp26() => _item_values_2.StateMachine.SendEvent("jp_26");

        /// <summary>
        /// Items 1 and 0 copy the item 2 layout exactly; only the target node fields differ.
        /// </summary>
        public void Item1_Default() => _item_1.StateMachine.SendEvent("default");
        public void Item1_Play() => _item_1.StateMachine.SendEvent("play");

        public void Item1sizes_Size0() => _item_1sizes.StateMachine.SendEvent("size_0");
        public void Item1sizes_Size1() => _item_1sizes.StateMachine.SendEvent("size_1");
        public void Item1sizes_Size2() => _item_1sizes.StateMachine.SendEvent("size_2");
        public void Item1sizes_Size3() => _item_1sizes.StateMachine.SendEvent("size_3");
        public void Item1sizes_Size4() => _item_1sizes.StateMachine.SendEvent("size_4");

        public void Item1sizeskites_Default() => _item_1sizeskites.StateMachine.SendEvent("default");
        public void Item1sizeskites_Kite23() => _item_1sizeskites.StateMachine.SendEvent("kite_23");
        public void Item1sizeskites_Kite24() => _item_1sizeskites.StateMachine.SendEvent("kite_24");
        public void Item1sizeskites_Kite25() => _item_1sizeskites.StateMachine.SendEvent("kite_25");
        public void Item1sizeskites_Kite26() => _item_1sizeskites.StateMachine.SendEvent("kite_26");

        public void TxtSize1_Txt0() => _txt_size_1.StateMachine.SendEvent("txt_0");
        public void TxtSize1_Txt1() => _txt_size_1.StateMachine.SendEvent("txt_1");
        public void TxtSize1_Txt2() => _txt_size_1.StateMachine.SendEvent("txt_2");
        public void TxtSize1_Txt3() => _txt_size_1.StateMachine.SendEvent("txt_3");
        public void TxtSize1_Txt4() => _txt_size_1.StateMachine.SendEvent("txt_4");

        public void ItemValues1_Value1() => _item_values_1.StateMachine.SendEvent("value_1");
        public void ItemValues1_Jp23() => _item_values_1.StateMachine.SendEvent("jp_23");
        public void ItemValues1_Jp24() => _item_values_1.StateMachine.SendEvent("jp_24");
        public void ItemValues1_Jp25() => _item_values_1.StateMachine.SendEvent("jp_25");
        public void ItemValues1_Jp26() => _item_values_1.StateMachine.SendEvent("jp_26");

        public void Item0_Default() => _item_0.StateMachine.SendEvent("default");
        public void Item0_Play() => _item_0.StateMachine.SendEvent("play");

        public void Item0sizes_Size0() => _item_0sizes.StateMachine.SendEvent("size_0");
        public void Item0sizes_Size1() => _item_0sizes.StateMachine.SendEvent("size_1");
        public void Item0sizes_Size2() => _item_0sizes.StateMachine.SendEvent("size_2");
        public void Item0sizes_Size3() => _item_0sizes.StateMachine.SendEvent("size_3");
        public void Item0sizes_Size4() => _item_0sizes.StateMachine.SendEvent("size_4");

        public void Item0sizeskites_Default() => _item_0sizeskites.StateMachine.SendEvent("default");
        public void Item0sizeskites_Kite23() => _item_0sizeskites.StateMachine.SendEvent("kite_23");
        public void Item0sizeskites_Kite24() => _item_0sizeskites.StateMachine.SendEvent("kite_24");
        public void Item0sizeskites_Kite25() => _item_0sizeskites.StateMachine.SendEvent("kite_25");
        public void Item0sizeskites_Kite26() => _item_0sizeskites.StateMachine.SendEvent("kite_26");

        public void TxtSize0_Txt0() => _txt_size_0.StateMachine.SendEvent("txt_0");
        public void TxtSize0_Txt1() => _txt_size_0.StateMachine.SendEvent("txt_1");
        public void TxtSize0_Txt2() => _txt_size_0.StateMachine.SendEvent("txt_2");
        public void TxtSize0_Txt3() => _txt_size_0.StateMachine.SendEvent("txt_3");
        public void TxtSize0_Txt4() => _txt_size_0.StateMachine.SendEvent("txt_4");

        /// <summary>
        /// Item 0's values machine is the one the regular path uses for the first reward and again
        /// for every third reward after it.
        /// </summary>
        public void ItemValues0_Value0() => _item_values_0.StateMachine.SendEvent("value_0");
        public void ItemValues0_Jp23() => _item_values_0.StateMachine.SendEvent("jp_23");
        public void ItemValues0_Jp24() => _item_values_0.StateMachine.SendEvent("jp_24");
        public void ItemValues0_Jp25() => _item_values_0.StateMachine.SendEvent("jp_25");
        public void ItemValues0_Jp26() => _item_values_0.StateMachine.SendEvent("jp_26");

        /// <summary>
        /// The intro sets the panel to "regular" or "golden" according to the kite kind, before it
        /// posts the page intro.
        /// </summary>
        public void Panel_Default() => _panel.StateMachine.SendEvent("default");
        public void Panel_Regular() => _panel.StateMachine.SendEvent("regular");
        public void Panel_Golden() => _panel.StateMachine.SendEvent("golden");

        /// <summary>
        /// Each panel variant has its own effect node. The regular kite path plays PanelFx and the
        /// golden path plays PanelFxGolden when the win meter updates.
        /// </summary>
        public void PanelFx_Default() => _panel_fx.StateMachine.SendEvent("default");
        public void PanelFx_Play() => _panel_fx.StateMachine.SendEvent("play");

        public void PanelFxGolden_Default() => _panel_fx_golden.StateMachine.SendEvent("default");
        public void PanelFxGolden_Play() => _panel_fx_golden.StateMachine.SendEvent("play");

        /// <summary>
        /// Jackpot nodes 0 to 3 sit in the top panel. The kite path picks jackpot_{symbol % 23}, so
        /// symbols 23 to 26 reach jackpot_0 to jackpot_3, and it posts "anim" to that node when a
        /// reward is a jackpot.
        /// </summary>
        public void Jackpot3_Default() => _jackpot_3.StateMachine.SendEvent("default");
        public void Jackpot3_Anim() => _jackpot_3.StateMachine.SendEvent("anim");

        public void Jackpot2_Default() => _jackpot_2.StateMachine.SendEvent("default");
        public void Jackpot2_Anim() => _jackpot_2.StateMachine.SendEvent("anim");

        public void Jackpot1_Default() => _jackpot_1.StateMachine.SendEvent("default");
        public void Jackpot1_Anim() => _jackpot_1.StateMachine.SendEvent("anim");

        public void Jackpot0_Default() => _jackpot_0.StateMachine.SendEvent("default");
        public void Jackpot0_Anim() => _jackpot_0.StateMachine.SendEvent("anim");

        /// <summary>
        /// Sound nodes are also driven by state: the shown code sends "play" to start a sound and
        /// "default" to reset it. The intro call picks either the regular or the golden intro
        /// sound.
        /// </summary>
        public void SoundIntroRegular_Default() => _sound_intro_regular.StateMachine.SendEvent("default");
        public void SoundIntroRegular_Play() => _sound_intro_regular.StateMachine.SendEvent("play");

        public void SoundIntroGolden_Default() => _sound_intro_golden.StateMachine.SendEvent("default");
        public void SoundIntroGolden_Play() => _sound_intro_golden.StateMachine.SendEvent("play");

        /// <summary>
        /// Background music also has a "fade_out" state. The other part sends "play" when the kites
        /// start and "default" on dispose.
        /// </summary>
        public void SoundMusicRegular_Default() => _sound_music_regular.StateMachine.SendEvent("default");
        public void SoundMusicRegular_Play() => _sound_music_regular.StateMachine.SendEvent("play");
        public void SoundMusicRegular_FadeOut() => _sound_music_regular.StateMachine.SendEvent("fade_out");

        public void SoundMusicGolden_Default() => _sound_music_golden.StateMachine.SendEvent("default");
        public void SoundMusicGolden_Play() => _sound_music_golden.StateMachine.SendEvent("play");
        public void SoundMusicGolden_FadeOut() => _sound_music_golden.StateMachine.SendEvent("fade_out");

        /// <summary>
        /// On every win, either the coins sound or the jackpot sound is sent "default" and then
        /// "play", depending on whether the reward is a jackpot.
        /// </summary>
        public void SoundCoins_Default() => _sound_coins.StateMachine.SendEvent("default");
        public void SoundCoins_Play() => _sound_coins.StateMachine.SendEvent("play");

        public void SoundJp_Default() => _sound_jp.StateMachine.SendEvent("default");
        public void SoundJp_Play() => _sound_jp.StateMachine.SendEvent("play");

        public void SoundFinal_Default() => _sound_final.StateMachine.SendEvent("default");
        public void SoundFinal_Play() => _sound_final.StateMachine.SendEvent("play");

        /// <summary>
        /// Assigns every node field by id and calls the base initialization last, after all fields
        /// are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The page and the seven sound nodes are looked up on the scene object root. Every
            // other node is searched under a parent already found, which keeps ids such as "sizes"
            // and "kites", which repeat in several items, apart.
            _page = _sceneObject.FindById<ControlNode>("page");
            _sound_intro_regular = _sceneObject.FindById<ControlNode>("sound_intro_regular");
            _sound_intro_golden = _sceneObject.FindById<ControlNode>("sound_intro_golden");
            _sound_music_regular = _sceneObject.FindById<ControlNode>("sound_music_regular");
            _sound_music_golden = _sceneObject.FindById<ControlNode>("sound_music_golden");
            _sound_coins = _sceneObject.FindById<ControlNode>("sound_coins");
            _sound_jp = _sceneObject.FindById<ControlNode>("sound_jp");
            _sound_final = _sceneObject.FindById<ControlNode>("sound_final");
            // The four items, the panel, the top panel and the total text live under the page, so
            // these lookups need _page assigned above.
            _item_3 = _page.FindById<ControlNode>("item_3");
            _item_2 = _page.FindById<ControlNode>("item_2");
            _item_1 = _page.FindById<ControlNode>("item_1");
            _item_0 = _page.FindById<ControlNode>("item_0");
            _panel = _page.FindById<ControlNode>("panel");
            _slot_top_panel = _page.FindById<ContainerNode>("slot_top_panel");
            _total_text = _page.FindById<BitmapTextNode>("total_text");
            // Size text nodes are children of their item, and the value nodes further down are
            // children of these, so this group must stay before the item_values lookups.
            _txt_size_3 = _item_3.FindById<ControlNode>("txt_size_3");
            _txt_size_2 = _item_2.FindById<ControlNode>("txt_size_2");
            _txt_size_1 = _item_1.FindById<ControlNode>("txt_size_1");
            _txt_size_0 = _item_0.FindById<ControlNode>("txt_size_0");
            // The panel's children are two effect nodes and two text nodes that the other part
            // writes: the panel text and the golden paying amount.
            _panel_fx = _panel.FindById<ControlNode>("panel_fx");
            _panel_text = _panel.FindById<BitmapTextNode>("panel_text");
            _paying_amount = _panel.FindById<BitmapTextNode>("paying_amount");
            _panel_fx_golden = _panel.FindById<ControlNode>("panel_fx_golden");
            // Jackpot nodes are found in the top panel container, which is typed ContainerNode and
            // has no state wrappers of its own.
            _jackpot_3 = _slot_top_panel.FindById<ControlNode>("jackpot_3");
            _jackpot_2 = _slot_top_panel.FindById<ControlNode>("jackpot_2");
            _jackpot_1 = _slot_top_panel.FindById<ControlNode>("jackpot_1");
            _jackpot_0 = _slot_top_panel.FindById<ControlNode>("jackpot_0");
            // Every item's "sizes" child has the same id, so each lookup starts at its own item
            // node.
            _item_3sizes = _item_3.FindById<ControlNode>("sizes");
            _item_2sizes = _item_2.FindById<ControlNode>("sizes");
            _item_1sizes = _item_1.FindById<ControlNode>("sizes");
            _item_0sizes = _item_0.FindById<ControlNode>("sizes");
            // Value controls sit two levels down: item, then size text, then values.
            _item_values_3 = _txt_size_3.FindById<ControlNode>("item_values_3");
            _item_values_2 = _txt_size_2.FindById<ControlNode>("item_values_2");
            _item_values_1 = _txt_size_1.FindById<ControlNode>("item_values_1");
            _item_values_0 = _txt_size_0.FindById<ControlNode>("item_values_0");
            // The jackpot item containers hold the "jp_txt" text nodes found at the end of this
            // method.
            _jackpot_item_3 = _jackpot_3.FindById<ContainerNode>("jackpot_item_3");
            _jackpot_item_2 = _jackpot_2.FindById<ContainerNode>("jackpot_item_2");
            _jackpot_item_1 = _jackpot_1.FindById<ContainerNode>("jackpot_item_1");
            _jackpot_item_0 = _jackpot_0.FindById<ContainerNode>("jackpot_item_0");
            // Kites are found under the sizes node of items 2, 1 and 0; item 3 has no kites
            // lookup.
            _item_2sizeskites = _item_2sizes.FindById<ControlNode>("kites");
            _item_1sizeskites = _item_1sizes.FindById<ControlNode>("kites");
            _item_0sizeskites = _item_0sizes.FindById<ControlNode>("kites");
            // The value text nodes are the deepest lookups and need the item_values fields set
            // above.
            _value_3 = _item_values_3.FindById<BitmapTextNode>("value_3");
            _value_2 = _item_values_2.FindById<BitmapTextNode>("value_2");
            _value_1 = _item_values_1.FindById<BitmapTextNode>("value_1");
            _value_0 = _item_values_0.FindById<BitmapTextNode>("value_0");
            // Every jackpot item has a text node with the same id "jp_txt", so each is found
            // through its own container.
            _jackpot_item_3jp_txt = _jackpot_item_3.FindById<BitmapTextNode>("jp_txt");
            _jackpot_item_2jp_txt = _jackpot_item_2.FindById<BitmapTextNode>("jp_txt");
            _jackpot_item_1jp_txt = _jackpot_item_1.FindById<BitmapTextNode>("jp_txt");
            _jackpot_item_0jp_txt = _jackpot_item_0.FindById<BitmapTextNode>("jp_txt");

            base.InitializeComponents();
        }
    }
}
