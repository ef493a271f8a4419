/*
 * Runs the kite bonus popup: it plays the intro, flying-kite, win and hide sequences on the scene
 * nodes that the generated part finds, and reports jackpot wins through the event aggregator.
 * Intro, win and hide post an event to the page machine and return a task that ends when that post
 * completes or the token cancels. Each kite call builds one parallel action whose children wait
 * their own delays, so rewards appear one after another while the whole run is awaited as a single
 * task. The regular path fills items 0 to 2 in turn and can trigger jackpots, and the golden path
 * fills item 3 for every reward.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using MSyne = Monosyne;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot322.Events;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Ui
{
    [Obsolete]
    [SceneResource("game322/slot/popups/slotkitegame/scene.object", AsyncStates.Disabled)]
    public partial class Slot322BonusUiScreenUiControl : UiControl, ISlot322KiteBonusUi
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(Slot322BonusUiScreenUiControl));

        /// <summary>
        /// These are delay values passed to EmptyIntervalAction. The regular path staggers rewards
        /// by 1500 and updates the win meter 2000 after each reward's kite starts; the golden path
        /// staggers by 4500 with the same 2000 meter lag.
        /// </summary>
        private const int AnimationStartInterval = 1500;
        private const int WinMeterStartInterval = 2000;
        private const int GoldenDragonAnimationStartInterval = 4500;
        private const int GoldenDragonWinMeterStartInterval = 2000;
        /// <summary>
        /// This is the lowest kite symbol. The symbol modulo this value gives the jackpot slot, so
        /// 23 maps to jackpot_0 and 26 to jackpot_3.
        /// </summary>
        private const int MinKyteId = 23;

        /// <summary>
        /// These ids match the ones the generated wrappers send. The kite path uses Default and
        /// Play from here and builds the numbered ids with string formatting.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Intro = "intro";
            public const string Game = "game";
            public const string Win = "win";
            public const string Play = "play";
            public const string Size0 = "size_0";
            public const string Size1 = "size_1";
            public const string Size2 = "size_2";
            public const string Size3 = "size_3";
            public const string Size4 = "size_4";
            public const string Txt0 = "txt_0";
            public const string Txt1 = "txt_1";
            public const string Txt2 = "txt_2";
            public const string Txt3 = "txt_3";
            public const string Txt4 = "txt_4";
            public const string Value3 = "value_3";
            public const string Jp23 = "jp_23";
            public const string Jp24 = "jp_24";
            public const string Jp25 = "jp_25";
            public const string Jp26 = "jp_26";
            public const string Kite23 = "kite_23";
            public const string Kite24 = "kite_24";
            public const string Kite25 = "kite_25";
            public const string Kite26 = "kite_26";
            public const string Value2 = "value_2";
            public const string Value1 = "value_1";
            public const string Value0 = "value_0";
            public const string Regular = "regular";
            public const string Golden = "golden";
            public const string Anim = "anim";
            public const string FadeOut = "fade_out";
        }

        /// <summary>
        /// InitializeComponents in the generated part fills these node fields; they are null until
        /// it runs.
        /// </summary>
        protected ControlNode _page;
        protected ControlNode _sound_intro_regular;
        protected ControlNode _sound_intro_golden;
        protected ControlNode _sound_music_regular;
        protected ControlNode _sound_music_golden;
        protected ControlNode _sound_coins;
        protected ControlNode _sound_jp;
        protected ControlNode _sound_final;
        protected ControlNode _item_3;
        protected ControlNode _item_2;
        protected ControlNode _item_1;
        protected ControlNode _item_0;
        protected ControlNode _panel;
        protected ContainerNode _slot_top_panel;
        protected BitmapTextNode _total_text;
        protected ControlNode _txt_size_3;
        protected ControlNode _txt_size_2;
        protected ControlNode _txt_size_1;
        protected ControlNode _txt_size_0;
        protected ControlNode _panel_fx;
        protected BitmapTextNode _panel_text;
        protected BitmapTextNode _paying_amount;
        protected ControlNode _panel_fx_golden;
        protected ControlNode _jackpot_3;
        protected ControlNode _jackpot_2;
        protected ControlNode _jackpot_1;
        protected ControlNode _jackpot_0;
        protected ControlNode _item_3sizes;
        protected ControlNode _item_2sizes;
        protected ControlNode _item_1sizes;
        protected ControlNode _item_0sizes;
        protected ControlNode _item_values_3;
        protected ControlNode _item_values_2;
        protected ControlNode _item_values_1;
        protected ControlNode _item_values_0;
        protected ContainerNode _jackpot_item_3;
        protected ContainerNode _jackpot_item_2;
        protected ContainerNode _jackpot_item_1;
        protected ContainerNode _jackpot_item_0;
        protected ControlNode _item_2sizeskites;
        protected ControlNode _item_1sizeskites;
        protected ControlNode _item_0sizeskites;
        protected BitmapTextNode _value_3;
        protected BitmapTextNode _value_2;
        protected BitmapTextNode _value_1;
        protected BitmapTextNode _value_0;
        protected BitmapTextNode _jackpot_item_3jp_txt;
        protected BitmapTextNode _jackpot_item_2jp_txt;
        protected BitmapTextNode _jackpot_item_1jp_txt;
        protected BitmapTextNode _jackpot_item_0jp_txt;

        /// <summary>
        /// Receives the jackpot-won messages sent during kite animations.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds items 0, 1 and 2 in index order, and the regular kite path picks from it by reward
        /// position. Item 3 is not in this list; the golden path looks it up itself.
        /// </summary>
        private List<ControlNode> _items = new List<ControlNode>();

        public Slot322BonusUiScreenUiControl(AbstractNode rootNode, IEventAggregator eventAggregator)
            : base(rootNode)
        {
            _eventAggregator = eventAggregator;
            // These items are looked up from the scene object root, separately from the _item_N
            // fields.
            _items.Add(_sceneObject.FindById<ControlNode>("item_0"));
            _items.Add(_sceneObject.FindById<ControlNode>("item_1"));
            _items.Add(_sceneObject.FindById<ControlNode>("item_2"));
        }

        /// <summary>
        /// Exposes the control itself as the scene node.
        /// </summary>
        public AbstractNode Scene => this;

        /// <summary>
        /// Resets the panel counter to "0" and picks the panel look and intro sound before the page
        /// intro starts. The returned task ends when the posted "intro" event completes or the
        /// token cancels.
        /// </summary>
        public Task PlayIntroAnimationAsync(double dragonAmount, CancellationToken token, bool isGoldenKite = false)
        {
            Log.Info("Playing Kite Bonus Slot322 Intro animation!");
            _panel_text.ChangeText(0.ToString());
            if (isGoldenKite)
            {
                Panel_Golden();
                SoundIntroGolden_Play();
                // Only the golden intro writes the paying amount, in shortened form.
                _paying_amount.ChangeText(dragonAmount.ToShortenedStringDigitsEx());
            }
            else
            {
                SoundIntroRegular_Play();
                Panel_Regular();
            }
            return _page.PostStateMachineEventAsync("intro", token).WithCancellation(token);
        }

        /// <summary>
        /// Posting "default" to the page hides the popup. This method does not reset the items, the
        /// panel or the music.
        /// </summary>
        public Task PlayHideAnimationAsync(CancellationToken token)
        {
            Log.Info("Playing Kite Bonus Slot322 Hide animation!");
            return _page.PostStateMachineEventAsync("default", token).WithCancellation(token);
        }

        public Task ShowWinAnimationAsync(CancellationToken token)
        {
            Log.Info("Playing Kite Bonus Slot322 Win animation!");
            return _page.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        /// <summary>
        /// Builds one action for each golden reward, plus a music start and a total update, and
        /// runs them all in parallel. rewards must not be empty, because the total comes from
        /// rewards.Last(), which throws on an empty list.
        /// </summary>
        public Task MoveGoldenKitesAsync(List<Bonus322RewardModel> rewards, CancellationToken token)
        {
            var intervals = new List<AbstractIntervalAction>();
            // The golden music starts as soon as the parallel action begins.
            intervals.Add(new FuncIntervalAction(() => PlayKiteMusicBackground(true)));
            for (int i = 0; i < rewards.Count; i++)
            {
                intervals.Add(AddGoldenKitesToAction(i, rewards[i], token));
            }
            // This child has no delay, so the total text gets the last reward's TotalRewardValue
            // as soon as the run starts.
            intervals.Add(SetTotalSumToAction(rewards.Last().TotalRewardValue.ToCommaSeparatedString()));
            return PlayKiteAction(intervals, token);
        }

        /// <summary>
        /// Uses the same structure for regular kites: each reward gets an action keyed by its
        /// position, with prizeId passed as the kite symbol. The total comes from PrizeWinAmount,
        /// and an empty reward list still gives music and a total.
        /// </summary>
        public Task MoveKitesAsync(Slot322BonusResult bonusModel, int prizeId, CancellationToken token, bool isGoldenKite)
        {
            var intervals = new List<AbstractIntervalAction>();
            var rewards = bonusModel.Rewards;
            intervals.Add(new FuncIntervalAction(() => PlayKiteMusicBackground()));
            for (int i = 0; i < rewards.Count; i++)
            {
                intervals.Add(AddKitesToAction(i, prizeId, rewards[i], token));
            }
            intervals.Add(SetTotalSumToAction(bonusModel.PrizeWinAmount.ToCommaSeparatedString()));
            return PlayKiteAction(intervals, token);
        }

        /// <summary>
        /// When disposing, both music nodes go back to "default" before the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                SoundMusicGolden_Default();
                SoundMusicRegular_Default();
            }
            base.Dispose(disposing);
        }

        private void PlayKiteMusicBackground(bool isGoldenKite = false)
        {
            if (isGoldenKite)
                SoundMusicGolden_Play();
            else
                SoundMusicRegular_Play();
        }

        /// <summary>
        /// Wraps the actions in one ParallelInterval and starts it on FramePulse. The order of
        /// rewards comes only from the delays inside each child.
        /// </summary>
        private Task PlayKiteAction(List<AbstractIntervalAction> kites, CancellationToken token)
        {
            Log.Info("Playing Kite Bonus Slot322 Kite Flying animation!");
            var interval = new ParallelInterval(kites);
            return FramePulse.StartActionAsync(interval, token);
        }

        /// <summary>
        /// The series has a single step, so the text changes as soon as this action starts.
        /// </summary>
        private AbstractIntervalAction SetTotalSumToAction(string winMeterValue)
        {
            return new SeriesAction(ChangeText(_total_text, winMeterValue));
        }

        /// <summary>
        /// Builds the two timed branches for one regular reward at position index. For example,
        /// index 1 shows its kite after 1500 and updates the meter after 2000 + 1500 = 3500, and
        /// index 2 does so after 3000 and 5000.
        /// </summary>
        private AbstractIntervalAction AddKitesToAction(int index, int kiteSymbol, Bonus322RewardModel reward, CancellationToken token)
        {
            // These value strings are computed when the action is built, not when it runs.
            var ShortenedValue = reward.Value.ToShortenedStringDigitsEx();
            int size = (int)reward.Size;
            bool jackpot = reward.Jackpot;
            // There are only three item slots, so positions wrap: index 3 reuses item 0 and index
            // 4 uses item 1. For 0 to 2 the expression returns index unchanged.
            int item = index > 2 ? index % 3 : index;
            var item_def = _items[item];
            // Child nodes are searched under the chosen item from _items, so ids such as
            // "txt_size_1" must exist under that item.
            var item_sizes = item_def.FindById<ControlNode>("sizes");
            var item_kites = item_sizes.FindById<ControlNode>("kites");
            var txt_size = item_def.FindById<ControlNode>($"txt_size_{item}");
            var item_values = item_def.FindById<ControlNode>($"item_values_{item}");
            var item_value = item_values.FindById<BitmapTextNode>($"value_{item}");
            // Example: kiteSymbol 25 gives 25 % 23 = 2, which selects jackpot_2.
            int jackpotIndex = kiteSymbol % MinKyteId;
            var jackpotPanelItem = _slot_top_panel.FindById<ControlNode>($"jackpot_{jackpotIndex}");

            // The first branch waits its delay, then plays the win sound, writes this reward's
            // TotalRewardValue to the panel and plays the panel effect. The second branch waits
            // index × 1500; for a jackpot it posts "anim" to the top jackpot node and waits.
            // Meanwhile the item resets its kites and enters its size, text size and value states
            // (jp_{symbol} for a jackpot, value_{item} otherwise). It then writes the value, sends
            // kite_{symbol} and enters its play state, and 1500 later it sends the jackpot
            // message.
            return new ParallelInterval(
                new SeriesAction(
                    new EmptyIntervalAction(WinMeterStartInterval + (index * AnimationStartInterval)),
                    new ParallelInterval(
                        new FuncIntervalAction(() => PlayWinSounds(jackpot)),
                        ChangeText(_panel_text, reward.TotalRewardValue.ToCommaSeparatedString()),
                        new FuncIntervalAction(PanelFx_Play)
                    )
                ),
                new SeriesAction(
                    new EmptyIntervalAction(index * AnimationStartInterval),
                    new ParallelInterval(
                        jackpot ? jackpotPanelItem.PostStateMachineEventAndWait("anim") : new EmptyIntervalAction(),
                        new SeriesAction(
                            new FuncIntervalAction(() => item_kites.StateMachine.SendEvent(States.Default)),
                            item_sizes.StateMachine.FindStateById($"size_{size}").EnterAction,
                            txt_size.StateMachine.FindStateById($"txt_{size}").EnterAction,
                            item_values.StateMachine.FindStateById(jackpot ? $"jp_{kiteSymbol}" : $"value_{item}").EnterAction,
                            ChangeText(item_value, ShortenedValue),
                            new FuncIntervalAction(() => item_kites.StateMachine.SendEvent($"kite_{kiteSymbol}")),
                            new ParallelInterval(
                                new SeriesAction(
                                    new EmptyIntervalAction(AnimationStartInterval),
                                    PlayJackpotAnimation(jackpot, jackpotPanelItem, jackpotIndex, reward.Value)
                                ),
                                item_def.StateMachine.FindStateById(States.Play).EnterAction
                            )
                        )
                    )
                )
            );
        }

        /// <summary>
        /// The chosen sound is sent "default" and then "play", so every win sends play from the
        /// default state. Jackpots use the jackpot sound and other wins use the coins sound.
        /// </summary>
        private void PlayWinSounds(bool jackpot)
        {
            if (jackpot)
            {
                SoundJp_Default();
                SoundJp_Play();
            }
            else
            {
                SoundCoins_Default();
                SoundCoins_Play();
            }
        }

        /// <summary>
        /// Non-jackpot rewards get an empty action. For a jackpot, a one-step sequence sends
        /// Slot322JackpotWonEvent with the reward value and jackpot slot. The action does not wait
        /// for that send to finish.
        /// </summary>
        private AbstractIntervalAction PlayJackpotAnimation(bool jackpot, ControlNode jackpotPanelItem, int jackpotIndex, double wonValue)
        {
            if(!jackpot)
                return new EmptyIntervalAction();

            return new SequenceInterval(
                new FuncIntervalAction(() =>
                {
                    _eventAggregator.SendMessageAsync(new Slot322JackpotWonEvent(wonValue, jackpotIndex));
                })
            );
        }

        /// <summary>
        /// Every golden reward goes to item 3 at the largest size and text size (index 4),
        /// staggered by 4500. For example, index 1 fills item 3 at 4500 and updates the meter at
        /// 2000 + 4500 = 6500. Golden rewards always play the coins sound and send no jackpot
        /// message.
        /// </summary>
        private AbstractIntervalAction AddGoldenKitesToAction(int index, Bonus322RewardModel reward, CancellationToken token)
        {
            var ShortenedValue = reward.Value.ToShortenedStringDigitsEx();
            // Item 3 and its value node are looked up from the scene root again for each reward.
            var item3 = _sceneObject.FindById<ControlNode>($"item_3");
            var item3_values = item3.FindById<ControlNode>($"item_values_3");
            var item3_value = item3_values.FindById<BitmapTextNode>($"value_3");

            return new ParallelInterval(
                new SeriesAction(
                    new EmptyIntervalAction(GoldenDragonWinMeterStartInterval + (index * GoldenDragonAnimationStartInterval)),
                    new ParallelInterval(
                        new FuncIntervalAction(() => PlayWinSounds(false)),
                        ChangeText(_panel_text, reward.TotalRewardValue.ToCommaSeparatedString()),
                        new FuncIntervalAction(PanelFxGolden_Play)
                    )
                ),
                new SeriesAction(
                    new EmptyIntervalAction(index * GoldenDragonAnimationStartInterval),
                    new FuncIntervalAction(TxtSize3_Txt4),
                    new FuncIntervalAction(Item3sizes_Size4),
                    ChangeText(item3_value, ShortenedValue),
                    item3.StateMachine.FindStateById(States.Play).EnterAction
                )
            );
        }

        /// <summary>
        /// Delays the text change until the action runs, using the text fixed when the action was
        /// built.
        /// </summary>
        private AbstractIntervalAction ChangeText(AbstractNode textObject, string text)
        {
            return new FuncIntervalAction(() => textObject.ChangeText(text));
        }
    }
}
