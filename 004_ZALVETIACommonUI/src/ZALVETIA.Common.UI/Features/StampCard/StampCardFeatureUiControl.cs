/*
 * Drives a stamp-card scene object by sending named events to state machines on child nodes and by
 * writing text into bitmap text nodes. InitializeComponents assigns every node field by id from
 * the scene tree, and OnInitialize relies on those fields when it wires button clicks to the
 * ToggleState and ShowInfo events. OnInitialize also builds two index-ordered lists: one of
 * stamp-count actions and one of per-slot quantity text fields. SetStamps stores a
 * guaranteed-stamp offset that SetStampQuantities then uses to shift values into slots, so
 * SetStamps must run first for the shift to apply. The two timer methods each pick a days layout
 * or an hours layout from the remaining time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Popups.StampCard
{
	// ReSharper disable once ClassNeverInstantiated.Global
	[DynamicSceneResource("Popups/PaymentPage/StampCard_{6}.object")]
	public class StampCardFeatureUiControl : UiControl, IStampCardFeatureUiControl
	{
		/// <summary>
		/// Indexed by effective stamp count: entry n sends the event for n stamps, from no_stamp at
		/// 0 up to six at 6.
		/// </summary>
		private IList<Action> _stampUiStates;
		/// <summary>
		/// Slot order matches amount_1 through amount_6, and SetStampQuantities writes into slots
		/// by this index.
		/// </summary>
		private IList<BitmapTextNode> _quantityFields;
		/// <summary>
		/// Set as maxStamps - total in SetStamps. It stays zero until SetStamps runs, so quantities
		/// then start at the first slot.
		/// </summary>
		private int _guaranteedStamps;

		public AbstractNode Node => this;

		public event Action ToggleState;
		
		public event Action ShowInfo;

		public StampCardFeatureUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The null-conditional invoke means a click with no subscriber does nothing.
			_arrow_btn.Clicked += () => ToggleState?.Invoke();
			_stamp_cardinfo.Clicked += () => ShowInfo?.Invoke();
			// Both info buttons, on the card and no-card variants, raise the same ShowInfo event.
			_stamp_no_cardinfo.Clicked += () => ShowInfo?.Invoke();

			// List order is significant: the position of each action equals the stamp count it
			// shows, and SetStamps indexes into it directly.
			_stampUiStates = new List<Action>
			{
					Stamp_NoStamp,
					Stamp_One,
					Stamp_Two,
					Stamp_Three,
					Stamp_Four,
					Stamp_Five,
					Stamp_Six
			};

			_quantityFields = new List<BitmapTextNode>
			{
					_amount_1txt,
					_amount_2txt,
					_amount_3txt,
					_amount_4txt,
					_amount_5txt,
					_amount_6txt
			};

			// The prize text stays blank until SetExpectedReward writes a value.
			_txt_prize.TextRenderer.Text = string.Empty;

			// This must run after _quantityFields is built, because it iterates that list.
			ResetStampQuantities();
		}

		public void SetState(StampCardUiState state)
		{
			// Every state change blanks the slot amounts and the total, so callers must call
			// SetStampQuantities again after SetState.
			ResetStampQuantities();
			// An enum value with no case sends no event, but the quantities are still cleared.
			switch (state)
			{
				case StampCardUiState.Default:
					StampCardFeatureConteiner_Default();
					break;

				case StampCardUiState.Card:
					StampCardFeatureConteiner_Card();
					break;

				case StampCardUiState.NoCard:
					StampCardFeatureConteiner_NoCard();
					break;
			}
		}

		public void UpdateSettingsTimer(TimeSpan remainingTime)
		{
			// Only an exact zero selects the no-timer layout. A negative span has Days below 1 and
			// falls through to the hours layout.
			if (remainingTime == TimeSpan.Zero)
			{
				Timer_NoTimer();
			}
			else
			{
				var days = remainingTime.Days;

				// A span of 3 days 5 hours shows "3 DAYS". A span of 1 day 23 hours shows "1 DAY",
				// and its hours are dropped.
				if (days >= 1)
				{
					Timer_Days();
					_timerTxt.TextRenderer.Text = $"{days} DAY{(days > 1 ? "S" : "")}";
				}
				else
				{
					Timer_Hours();
					// Days is 0 here, so the two-digit hh covers all remaining hours. A span of
					// 5:07:09 shows "05", "07" and "09".
					_timerTxtHours.TextRenderer.Text = $"{remainingTime:hh}";
					_timerTxtMinute.TextRenderer.Text = $"{remainingTime:mm}";
					_timerTxtSeconds.TextRenderer.Text = $"{remainingTime:ss}";
				}
			}
		}

		/// <summary>
		/// Unlike UpdateSettingsTimer, this has no zero case, so TimeSpan.Zero shows the hours
		/// layout as "00", "00" and "00".
		/// </summary>
		public void UpdateCardTimer(TimeSpan remainingTime)
		{
			var days = remainingTime.Days;

			if (days >= 1)
			{
				TimerCard_Day();
				_stampCardTimerTxt.TextRenderer.Text = $"{days} DAY{(days > 1 ? "S" : "")}";
			}
			else
			{
				TimerCard_Hours();
				_timer_cardtimerTxtHours.TextRenderer.Text = $"{remainingTime:hh}";
				_timer_cardtimerTxtMinute.TextRenderer.Text = $"{remainingTime:mm}";
				_timer_cardtimerTxtSeconds.TextRenderer.Text = $"{remainingTime:ss}";
			}
		}

		public void SetExpectedReward(double coins)
		{
			_txt_prize.TextRenderer.Text = coins.ToCommaSeparatedString();
		}

		public void SetStampQuantities(IList<double> quantities, double totalCoins)
		{
			ResetStampQuantities();

			// The total is written before the empty check, so it still shows when there are no
			// per-slot quantities.
			_coins_amounttxt.TextRenderer.Text = totalCoins.ToShortNotation("0.#");

			if (quantities.IsNullOrEmpty())
			{
				return;
			}

			for (var i = 0; i < quantities.Count; i++)
			{
				// Quantities shift past the guaranteed slots. With maxStamps 6 and total 4, the
				// offset is 2: quantities[0] goes to amount_3, quantities[3] goes to amount_6, and
				// any later entries are skipped. A negative offset, where total exceeds maxStamps,
				// skips the leading entries.
				var index = i + _guaranteedStamps;

				if (index < 0 || index >= _quantityFields.Count)
				{
					continue;
				}

				_quantityFields[index].TextRenderer.Text = quantities[i].ToShortNotation("0.#");
			}
		}

		public void SetStamps(int collected, int maxStamps, int total)
		{
			// With maxStamps 6, total 4 and collected 1, the offset is 2 and collected becomes 3,
			// which selects Stamp_Three.
			_guaranteedStamps = maxStamps - total;
			collected += _guaranteedStamps;

			// Math.Min caps the index at maxStamps, so a count above the maximum shows the
			// maximum. The index must fall within the seven entries, 0 to 6.
			_stampUiStates[Math.Min(collected, maxStamps)]();
		}

		public void ToggleCardState(bool large)
		{
			// The card and no-card variants are always switched together. The shrink uses the
			// no-animation variant.
			if (large)
			{
				StampCard_Big();
				StampNoCard_Big();
			}
			else
			{
				StampCard_SmallNoAnim();
				StampNoCard_SmallNoAnim();
			}
		}

		/// <summary>
		/// Switches both the coin multiplier and the card background to their sale look, then
		/// writes the same value into two text nodes.
		/// </summary>
		public void SetPromoMultiplier(double percent)
		{
			PromotionMultiplaier_TxtStampCard();
			StampCardbg_SaleStampCard();
			// Invariant culture keeps a dot as the decimal separator, so 12.5 shows "12.5" and 25
			// shows "25".
			_promotionMultiplierTxttxt.TextRenderer.Text = percent.ToString(CultureInfo.InvariantCulture);
			_promotionMultiplaiertxt.TextRenderer.Text = percent.ToString(CultureInfo.InvariantCulture);
		}

		#region Rude helpers

		/// <summary>
		/// Blanks all six slot texts and the total text. SetState and SetStampQuantities both call
		/// this first so that old values do not linger.
		/// </summary>
		private void ResetStampQuantities()
		{
			_quantityFields.ForEach(t => t.TextRenderer.Text = string.Empty);
			_coins_amounttxt.TextRenderer.Text = string.Empty;
		}

		#endregion

		/// <summary>
		/// These constants repeat the event names that the methods below send, although those
		/// methods pass string literals.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string Card = "card";
			public const string NoCard = "no_card";
			public const string NoTimer = "no_timer";
			public const string Days = "days";
			public const string Hours = "hours";
			public const string Small = "small";
			public const string SmallNoAnim = "small_no_anim";
			public const string Big = "big";
			public const string BigHide = "big_hide";
			public const string Up = "up";
			public const string NoSaleStampCard = "noSaleStampCard";
			public const string SaleStampCard = "saleStampCard";
			public const string Day = "day";
			public const string NoStamp = "no_stamp";
			public const string One = "one";
			public const string Two = "two";
			public const string Three = "three";
			public const string Four = "four";
			public const string Five = "five";
			public const string Six = "six";
			public const string NoTxtStampCard = "noTxtStampCard";
			public const string TxtStampCard = "txtStampCard";
		}

		#region IoC

		#region Fields

		protected ControlNode _stampCardFeatureConteiner;
		protected ControlNode _timer;
		protected ContainerNode _bg_stamp_card;
		protected BitmapTextNode _timerTxt;
		protected BitmapTextNode _timerTxtHours;
		protected BitmapTextNode _timerTxtMinute;
		protected BitmapTextNode _timerTxtSeconds;
		protected ControlNode _stamp_card;
		protected ButtonNode _arrow_btn;
		protected ControlNode _stamp;
		protected ContainerNode _txt;
		protected ControlNode _stamp_no_card;
		protected RenderStatesNode _coin;
		protected RenderStatesNode _amount_1;
		protected RenderStatesNode _amount_2;
		protected RenderStatesNode _amount_3;
		protected RenderStatesNode _amount_4;
		protected RenderStatesNode _amount_5;
		protected RenderStatesNode _amount_6;
		protected RenderStatesNode _coins_amount;
		protected SpriteNode _stamp_cardbar;
		protected SpriteNode _stamp_no_cardbar;
		protected IReadOnlyCollection<RenderStatesNode> _stamp_cardarrow;
		protected IReadOnlyCollection<RenderStatesNode> _stamp_no_cardarrow;
		protected ButtonNode _stamp_cardblack_btn;
		protected ButtonNode _stamp_no_cardblack_btn;
		protected ControlNode _stamp_cardbg;
		protected ContainerNode _stamp_no_cardbg;
		protected ButtonNode _stamp_cardinfo;
		protected ButtonNode _stamp_no_cardinfo;
		protected BitmapTextNode _txt_prize;
		protected ControlNode _timer_card;
		protected RenderStatesNode _promotionMultiplierTxt;
		protected ControlNode _promotionMultiplaier;
		protected BitmapTextNode _amount_1txt;
		protected BitmapTextNode _amount_2txt;
		protected BitmapTextNode _amount_3txt;
		protected BitmapTextNode _amount_4txt;
		protected BitmapTextNode _amount_5txt;
		protected BitmapTextNode _amount_6txt;
		protected BitmapTextNode _coins_amounttxt;
		protected BitmapTextNode _stampCardTimerTxt;
		protected BitmapTextNode _timer_cardtimerTxtHours;
		protected BitmapTextNode _timer_cardtimerTxtMinute;
		protected BitmapTextNode _timer_cardtimerTxtSeconds;
		protected MultilineBitmapTextNode _promotionMultiplierTxttxt;
		protected MultilineBitmapTextNode _promotionMultiplaiertxt;

		#endregion

		/// <summary>
		/// Each method from here on sends a single named event to a single child node's state
		/// machine. The scene object defines what each event changes.
		/// </summary>
		public void StampCardFeatureConteiner_Default()
		{
			_stampCardFeatureConteiner.StateMachine.SendEvent("default");
		}

		public void StampCardFeatureConteiner_Card()
		{
			_stampCardFeatureConteiner.StateMachine.SendEvent("card");
		}

		public void StampCardFeatureConteiner_NoCard()
		{
			_stampCardFeatureConteiner.StateMachine.SendEvent("no_card");
		}

		public void Timer_NoTimer()
		{
			_timer.StateMachine.SendEvent("no_timer");
		}

		public void Timer_Days()
		{
			_timer.StateMachine.SendEvent("days");
		}

		public void Timer_Hours()
		{
			_timer.StateMachine.SendEvent("hours");
		}

		public void StampCard_Small()
		{
			_stamp_card.StateMachine.SendEvent("small");
		}

		public void StampCard_SmallNoAnim()
		{
			_stamp_card.StateMachine.SendEvent("small_no_anim");
		}

		public void StampCard_Big()
		{
			_stamp_card.StateMachine.SendEvent("big");
		}

		public void StampCard_BigHide()
		{
			_stamp_card.StateMachine.SendEvent("big_hide");
		}

		public void StampCardblackBtn_Up()
		{
			_stamp_cardblack_btn.StateMachine.SendEvent("up");
		}

		public void StampCardbg_NoSaleStampCard()
		{
			_stamp_cardbg.StateMachine.SendEvent("noSaleStampCard");
		}

		public void StampCardbg_SaleStampCard()
		{
			_stamp_cardbg.StateMachine.SendEvent("saleStampCard");
		}

		public void TimerCard_Day()
		{
			_timer_card.StateMachine.SendEvent("day");
		}

		public void TimerCard_Hours()
		{
			_timer_card.StateMachine.SendEvent("hours");
		}

		public void StampCardinfo_Up()
		{
			_stamp_cardinfo.StateMachine.SendEvent("up");
		}

		public void ArrowBtn_Up()
		{
			_arrow_btn.StateMachine.SendEvent("up");
		}

		public void Stamp_NoStamp()
		{
			_stamp.StateMachine.SendEvent("no_stamp");
		}

		public void Stamp_One()
		{
			_stamp.StateMachine.SendEvent("one");
		}

		public void Stamp_Two()
		{
			_stamp.StateMachine.SendEvent("two");
		}

		public void Stamp_Three()
		{
			_stamp.StateMachine.SendEvent("three");
		}

		public void Stamp_Four()
		{
			_stamp.StateMachine.SendEvent("four");
		}

		public void Stamp_Five()
		{
			_stamp.StateMachine.SendEvent("five");
		}

		public void Stamp_Six()
		{
			_stamp.StateMachine.SendEvent("six");
		}

		public void PromotionMultiplaier_NoTxtStampCard()
		{
			_promotionMultiplaier.StateMachine.SendEvent("noTxtStampCard");
		}

		public void PromotionMultiplaier_TxtStampCard()
		{
			_promotionMultiplaier.StateMachine.SendEvent("txtStampCard");
		}

		public void StampNoCard_Small()
		{
			_stamp_no_card.StateMachine.SendEvent("small");
		}

		public void StampNoCard_SmallNoAnim()
		{
			_stamp_no_card.StateMachine.SendEvent("small_no_anim");
		}

		public void StampNoCard_Big()
		{
			_stamp_no_card.StateMachine.SendEvent("big");
		}

		public void StampNoCard_BigHide()
		{
			_stamp_no_card.StateMachine.SendEvent("big_hide");
		}

		public void StampNoCardblackBtn_Up()
		{
			_stamp_no_cardblack_btn.StateMachine.SendEvent("up");
		}

		public void StampNoCardinfo_Up()
		{
			_stamp_no_cardinfo.StateMachine.SendEvent("up");
		}

		/// <summary>
		/// Each lookup searches under a parent node found earlier, so a parent must be assigned
		/// before its children. Parent scoping is what tells apart reused ids such as "bar", "bg",
		/// "info" and "txt". The base call comes last, after all fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_stampCardFeatureConteiner = _sceneObject.FindById<ControlNode>("StampCardFeatureConteiner");
			_timer = _stampCardFeatureConteiner.FindById<ControlNode>("Timer");
			_bg_stamp_card = _stampCardFeatureConteiner.FindById<ContainerNode>("bg_stamp_card");
			_timerTxt = _timer.FindById<BitmapTextNode>("timerTxt");
			_timerTxtHours = _timer.FindById<BitmapTextNode>("timerTxtHours");
			_timerTxtMinute = _timer.FindById<BitmapTextNode>("timerTxtMinute");
			_timerTxtSeconds = _timer.FindById<BitmapTextNode>("timerTxtSeconds");
			_stamp_card = _bg_stamp_card.FindById<ControlNode>("stamp_card");
			_arrow_btn = _bg_stamp_card.FindById<ButtonNode>("arrow_btn");
			_stamp = _bg_stamp_card.FindById<ControlNode>("stamp");
			_txt = _bg_stamp_card.FindById<ContainerNode>("txt");
			_stamp_no_card = _bg_stamp_card.FindById<ControlNode>("stamp_no_card");
			_coin = _stamp.FindById<RenderStatesNode>("coin");
			_amount_1 = _txt.FindById<RenderStatesNode>("amount_1");
			_amount_2 = _txt.FindById<RenderStatesNode>("amount_2");
			_amount_3 = _txt.FindById<RenderStatesNode>("amount_3");
			_amount_4 = _txt.FindById<RenderStatesNode>("amount_4");
			_amount_5 = _txt.FindById<RenderStatesNode>("amount_5");
			_amount_6 = _txt.FindById<RenderStatesNode>("amount_6");
			_coins_amount = _txt.FindById<RenderStatesNode>("coins_amount");
			_stamp_cardbar = _stamp_card.FindById<SpriteNode>("bar");
			_stamp_no_cardbar = _stamp_no_card.FindById<SpriteNode>("bar");
			// FindAllById collects every node with the id "arrow" under the parent, not just the
			// first.
			_stamp_cardarrow = _stamp_card.FindAllById<RenderStatesNode>("arrow");
			_stamp_no_cardarrow = _stamp_no_card.FindAllById<RenderStatesNode>("arrow");
			_stamp_cardblack_btn = _stamp_card.FindById<ButtonNode>("black_btn");
			_stamp_no_cardblack_btn = _stamp_no_card.FindById<ButtonNode>("black_btn");
			_stamp_cardbg = _stamp_card.FindById<ControlNode>("bg");
			_stamp_no_cardbg = _stamp_no_card.FindById<ContainerNode>("bg");
			_stamp_cardinfo = _stamp_card.FindById<ButtonNode>("info");
			_stamp_no_cardinfo = _stamp_no_card.FindById<ButtonNode>("info");
			_txt_prize = _stamp_cardbg.FindById<BitmapTextNode>("txt_prize");
			_timer_card = _stamp_cardbg.FindById<ControlNode>("timer_card");
			_promotionMultiplierTxt = _stamp_cardbg.FindById<RenderStatesNode>("promotionMultiplierTxt");
			_promotionMultiplaier = _coin.FindById<ControlNode>("promotionMultiplaier");
			_amount_1txt = _amount_1.FindById<BitmapTextNode>("txt");
			_amount_2txt = _amount_2.FindById<BitmapTextNode>("txt");
			_amount_3txt = _amount_3.FindById<BitmapTextNode>("txt");
			_amount_4txt = _amount_4.FindById<BitmapTextNode>("txt");
			_amount_5txt = _amount_5.FindById<BitmapTextNode>("txt");
			_amount_6txt = _amount_6.FindById<BitmapTextNode>("txt");
			_coins_amounttxt = _coins_amount.FindById<BitmapTextNode>("txt");
			_stampCardTimerTxt = _timer_card.FindById<BitmapTextNode>("StampCardTimerTxt");
			_timer_cardtimerTxtHours = _timer_card.FindById<BitmapTextNode>("timerTxtHours");
			_timer_cardtimerTxtMinute = _timer_card.FindById<BitmapTextNode>("timerTxtMinute");
			_timer_cardtimerTxtSeconds = _timer_card.FindById<BitmapTextNode>("timerTxtSeconds");
			_promotionMultiplierTxttxt = _promotionMultiplierTxt.FindById<MultilineBitmapTextNode>("txt");
			_promotionMultiplaiertxt = _promotionMultiplaier.FindById<MultilineBitmapTextNode>("txt");
			
			base.InitializeComponents();
		}

		#endregion
	}
}
