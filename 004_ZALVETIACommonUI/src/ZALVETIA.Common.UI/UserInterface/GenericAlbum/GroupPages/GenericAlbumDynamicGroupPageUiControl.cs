/*
 * Drives one album group page scene: it finds the page's nodes by id, wraps the twelve regular
 * card slots and two ace slots in card models, and switches between card layout templates by
 * sending named events to scene state machines. InitializeComponents must fill the node fields
 * before OnInitialize builds the lookup tables from them. SetGroupTemplate or
 * SetGroupLayoutTemplate records the current template, and GetCardHolder and
 * ShowGroupTemplateOutroAnimation then depend on it. Idle frame effects come from a one-shot
 * GameTimer that RunIdleAnimation re-arms each time it fires, until StopIdleFrameAnimations or
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.GroupPages
{
	/// <summary>
	/// The UI control for the generic album dynamic group page.
	/// </summary>
	[SceneResource("GenericAlbum/CardLayoutTemplates/scene.object")]
	public class GenericAlbumDynamicGroupPageUiControl : UiControl
	{
		/// <summary>
		/// Twelve regular slot models; list index i wraps slot ItemStates(i+1).
		/// GetCardSceneItemModel falls back to this list when a card number matches neither ace
		/// index.
		/// </summary>
		private IList<GenericAlbumCardSceneItemModel> _cardSceneItemModels;
		/// <summary>
		/// One entry per supported template, pairing the action sent for its intro with the action
		/// sent by ShowGroupTemplateOutroAnimation. Lookups use First, so a template missing from
		/// this list throws InvalidOperationException.
		/// </summary>
		private IList<(CardLayoutTemplate CardLayoutTemplate, Action Intro, Action Outro)> _cardLayoutTemplates;
		/// <summary>
		/// Awaitable intro per template. Only Common13ExtraSetGroup has an entry, so
		/// SetGroupTemplateAsync with any other template throws KeyNotFoundException.
		/// </summary>
		private Dictionary<CardLayoutTemplate, Func<CancellationToken, Task>> _cardLayoutTemplatesAsync;
		/// <summary>
		/// Frame "show" actions indexed like _cardSceneItemModels, so index 0 shows the ItemStates1
		/// frame and index 11 shows the ItemStates12 frame. The ace slots have no frame node and no
		/// entry here.
		/// </summary>
		private IList<Action> _cardFrameAnimations;
		/// <summary>
		/// Set by SetGroupTemplate or SetGroupLayoutTemplate and read by the outro and card-holder
		/// lookups. Until one of those runs it holds the enum's default value.
		/// </summary>
		private CardLayoutTemplate _currentCardLayoutTemplate;
		/// <summary>
		/// Per-template ace positions; GetCardSceneItemModel compares the requested card number
		/// against FirstAceIndex and SecondAceIndex of the current template's entry.
		/// </summary>
		private Dictionary<CardLayoutTemplate, CardSceneItemModelIndexMapping> _cardSceneItemModelIndexMappings;
		/// <summary>
		/// The ace models are kept apart from the regular list so either ace can be returned for
		/// whatever card number the current template maps to it.
		/// </summary>
		private GenericAlbumCardSceneItemModel _firstAceSceneItemModel;
		private GenericAlbumCardSceneItemModel _secondAceSceneItemModel;
		/// <summary>
		/// Null until StartIdleFrameAnimation creates it, and nulled again in Dispose so a late
		/// Elapsed callback exits early.
		/// </summary>
		private GameTimer _idleTimer;
		/// <summary>
		/// Values are indexes into _cardFrameAnimations, chosen from at random on each idle tick;
		/// values of 12 or more are skipped.
		/// </summary>
		private IList<int> _animIds;
		/// <summary>
		/// Bounds passed to RandomUtils.Next for every delay between idle frame animations, in
		/// milliseconds.
		/// </summary>
		private const int IdleAnimationMinIntervalMs = 1000;
		private const int IdleAnimationMaxIntervalMs = 4000;

		/// <summary>
		/// Root state machine for the layout intros, statics and outros; every CardLayoutTemplate_*
		/// method and CardLayoutTemplateIntro131Async send their events here.
		/// </summary>
		protected ControlNode _cardLayoutTemplate;
		protected ControlNode _powerInfoStates;
		protected ControlNode _soundsStatesContainer;
		/// <summary>
		/// Per-slot scene roots; InitializeComponents searches under each one for that slot's
		/// ItemHolder, checkboxStates, frameStates and itemPlaceholder children.
		/// </summary>
		protected RenderStatesNode _itemStates11;
		protected RenderStatesNode _itemStates10;
		protected RenderStatesNode _itemStates9;
		protected RenderStatesNode _itemStates8;
		protected RenderStatesNode _itemStates7;
		protected RenderStatesNode _itemStates6;
		protected RenderStatesNode _itemStates5;
		protected RenderStatesNode _itemStatesAce1;
		protected RenderStatesNode _itemStates4;
		protected RenderStatesNode _itemStates3;
		protected RenderStatesNode _itemStates2;
		protected RenderStatesNode _itemStates1;
		protected RenderStatesNode _itemStatesAce2;
		protected RenderStatesNode _itemStates12;
		/// <summary>
		/// Its Clicked event is forwarded to PowerItemTooltipClicked in OnInitialize.
		/// </summary>
		protected ButtonNode _powerInfo;
		/// <summary>
		/// Holders returned by GetCardHolder through the card models.
		/// </summary>
		protected ContainerNode _itemStates11ItemHolder;
		protected ContainerNode _itemStates10ItemHolder;
		protected ContainerNode _itemStates9ItemHolder;
		protected ContainerNode _itemStates8ItemHolder;
		protected ContainerNode _itemStates7ItemHolder;
		protected ContainerNode _itemStates6ItemHolder;
		protected ContainerNode _itemStates5ItemHolder;
		protected ContainerNode _itemStatesAce1ItemHolder;
		protected ContainerNode _itemStates4ItemHolder;
		protected ContainerNode _itemStates3ItemHolder;
		protected ContainerNode _itemStates2ItemHolder;
		protected ContainerNode _itemStates1ItemHolder;
		protected ContainerNode _itemStatesAce2ItemHolder;
		protected ContainerNode _itemStates12ItemHolder;
		/// <summary>
		/// Per-slot state machines that receive the Default, NotCollected and Collected events.
		/// </summary>
		protected ControlNode _itemStates11checkboxStates;
		protected ControlNode _itemStates10checkboxStates;
		protected ControlNode _itemStates9checkboxStates;
		protected ControlNode _itemStates8checkboxStates;
		protected ControlNode _itemStates7checkboxStates;
		protected ControlNode _itemStates6checkboxStates;
		protected ControlNode _itemStates5checkboxStates;
		protected ControlNode _itemStatesAce1checkboxStates;
		protected ControlNode _itemStates4checkboxStates;
		protected ControlNode _itemStates3checkboxStates;
		protected ControlNode _itemStates2checkboxStates;
		protected ControlNode _itemStates1checkboxStates;
		protected ControlNode _itemStatesAce2checkboxStates;
		protected ControlNode _itemStates12checkboxStates;
		/// <summary>
		/// Per-slot frame state machines; the ace slots have none.
		/// </summary>
		protected ControlNode _itemStates11frameStates;
		protected ControlNode _itemStates10frameStates;
		protected ControlNode _itemStates9frameStates;
		protected ControlNode _itemStates8frameStates;
		protected ControlNode _itemStates7frameStates;
		protected ControlNode _itemStates6frameStates;
		protected ControlNode _itemStates5frameStates;
		protected ControlNode _itemStates4frameStates;
		protected ControlNode _itemStates3frameStates;
		protected ControlNode _itemStates2frameStates;
		protected ControlNode _itemStates1frameStates;
		protected ControlNode _itemStates12frameStates;
		protected WidgetNode _itemStates11itemPlaceholder;
		protected WidgetNode _itemStates10itemPlaceholder;
		protected WidgetNode _itemStates9itemPlaceholder;
		protected WidgetNode _itemStates8itemPlaceholder;
		protected WidgetNode _itemStates7itemPlaceholder;
		protected WidgetNode _itemStates6itemPlaceholder;
		protected WidgetNode _itemStates5itemPlaceholder;
		protected WidgetNode _itemStates4itemPlaceholder;
		protected WidgetNode _itemStates3itemPlaceholder;
		protected WidgetNode _itemStates2itemPlaceholder;
		protected WidgetNode _itemStates1itemPlaceholder;
		protected WidgetNode _itemStates12itemPlaceholder;
		/// <summary>
		/// Checkbox nodes inside each checkboxStates container; only the two ace checkboxes are
		/// passed into card models.
		/// </summary>
		protected CheckBoxNode _itemStates11checkboxStatescheckbox;
		protected CheckBoxNode _itemStates10checkboxStatescheckbox;
		protected CheckBoxNode _itemStates9checkboxStatescheckbox;
		protected CheckBoxNode _itemStates8checkboxStatescheckbox;
		protected CheckBoxNode _itemStates7checkboxStatescheckbox;
		protected CheckBoxNode _itemStates6checkboxStatescheckbox;
		protected CheckBoxNode _itemStates5checkboxStatescheckbox;
		protected CheckBoxNode _itemStatesAce1checkboxStatescheckbox;
		protected CheckBoxNode _itemStates4checkboxStatescheckbox;
		protected CheckBoxNode _itemStates3checkboxStatescheckbox;
		protected CheckBoxNode _itemStates2checkboxStatescheckbox;
		protected CheckBoxNode _itemStates1checkboxStatescheckbox;
		protected CheckBoxNode _itemStatesAce2checkboxStatescheckbox;
		protected CheckBoxNode _itemStates12checkboxStatescheckbox;

		/// <summary>
		/// Gets the scene root of this control.
		/// </summary>
		public AbstractNode Scene => this;

		/// <summary>
		/// Creates the control for the given scene root node.
		/// </summary>
		/// <param name="rootNode">The scene root node.</param>
		public GenericAlbumDynamicGroupPageUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <inheritdoc/>
		protected override void OnInitialize()
		{
			// The base initialization runs first; the tables below then read node fields that
			// InitializeComponents has already assigned, otherwise the models would wrap null
			// nodes.
			base.OnInitialize();

			// For Common13ExtraSetGroup the outro slot holds CardLayoutTemplate_Static131, so
			// ShowGroupTemplateOutroAnimation sends "static13_1" when that template is current.
			_cardLayoutTemplates = new List<(CardLayoutTemplate, Action, Action)>
			{
				(CardLayoutTemplate.Common11Pegasus1Group, CardLayoutTemplate_Intro111, CardLayoutTemplate_Outro111),
				(CardLayoutTemplate.Common11Pegasus2Group, CardLayoutTemplate_Intro112, CardLayoutTemplate_Outro112),
				(CardLayoutTemplate.Common12Pegasus1Group, CardLayoutTemplate_Intro121, CardLayoutTemplate_Outro121),
				(CardLayoutTemplate.Common13ExtraSetGroup, CardLayoutTemplate_Intro131, CardLayoutTemplate_Static131)
			};
			// Only the extra-set template has an awaitable intro; the other templates use the
			// fire-and-forget actions above.
			_cardLayoutTemplatesAsync = new Dictionary<CardLayoutTemplate, Func<CancellationToken, Task>>
			{
				{ CardLayoutTemplate.Common13ExtraSetGroup, CardLayoutTemplateIntro131Async }
			};
			// Each template gets its own mapping, built from the card numbers passed here, so the
			// ace positions differ per layout. A template without an entry makes
			// GetCardSceneItemModel throw KeyNotFoundException.
			_cardSceneItemModelIndexMappings = new Dictionary<CardLayoutTemplate, CardSceneItemModelIndexMapping>
			{
				{ CardLayoutTemplate.Common11Pegasus1Group, new CardSceneItemModelIndexMapping(10, 11) },
				{ CardLayoutTemplate.Common11Pegasus2Group, new CardSceneItemModelIndexMapping(10, 11, 12) },
				{ CardLayoutTemplate.Common12Pegasus1Group, new CardSceneItemModelIndexMapping(11, 12) },
				{ CardLayoutTemplate.Common13ExtraSetGroup, new CardSceneItemModelIndexMapping(13) }
			};
			// The order here fixes the index-to-slot rule: index 0 is ItemStates1, index 11 is
			// ItemStates12. Regular slots pass null where the ace models pass their checkbox node.
			_cardSceneItemModels = new List<GenericAlbumCardSceneItemModel>
			{
				new GenericAlbumCardSceneItemModel(_itemStates1ItemHolder, null, _itemStates1checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates2ItemHolder, null, _itemStates2checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates3ItemHolder, null, _itemStates3checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates4ItemHolder, null, _itemStates4checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates5ItemHolder, null, _itemStates5checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates6ItemHolder, null, _itemStates6checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates7ItemHolder, null, _itemStates7checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates8ItemHolder, null, _itemStates8checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates9ItemHolder, null, _itemStates9checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates10ItemHolder, null, _itemStates10checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates11ItemHolder, null, _itemStates11checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates12ItemHolder, null, _itemStates12checkboxStates),
			};
			// Must stay in the same order as _cardSceneItemModels so that an idle animation id
			// names the same slot in both lists.
			_cardFrameAnimations = new List<Action>
			{
                ItemStates1frameStates_ShowFrame,
                ItemStates2frameStates_ShowFrame,
                ItemStates3frameStates_ShowFrame,
                ItemStates4frameStates_ShowFrame,
                ItemStates5frameStates_ShowFrame,
                ItemStates6frameStates_ShowFrame,
                ItemStates7frameStates_ShowFrame,
                ItemStates8frameStates_ShowFrame,
                ItemStates9frameStates_ShowFrame,
                ItemStates10frameStates_ShowFrame,
                ItemStates11frameStates_ShowFrame,
                ItemStates12frameStates_ShowFrame
            };

			// The ace models are built like the regular ones, but with the ace checkbox node in
			// the second argument.
			_firstAceSceneItemModel = new GenericAlbumCardSceneItemModel(_itemStatesAce1ItemHolder, _itemStatesAce1checkboxStatescheckbox, _itemStatesAce1checkboxStates);
			_secondAceSceneItemModel = new GenericAlbumCardSceneItemModel(_itemStatesAce2ItemHolder, _itemStatesAce2checkboxStatescheckbox, _itemStatesAce2checkboxStates);
			// The lambda reads PowerItemTooltipClicked at click time, so handlers added after
			// initialization are still called, and with no handler the click does nothing.
			_powerInfo.Clicked += () => PowerItemTooltipClicked?.Invoke();
		}

		/// <summary>
		/// Awaitable form of the extra-set intro; it posts the same "intro13_1" event that
		/// CardLayoutTemplate_Intro131 sends synchronously.
		/// </summary>
		private Task CardLayoutTemplateIntro131Async(CancellationToken token)
		{
			// The cancellation token is passed straight through, so cancelling it ends the
			// returned task according to PostStateMachineEventAsync.
			return _cardLayoutTemplate.PostStateMachineEventAsync("intro13_1", token);
		}

		/// <summary>
		/// Gets the <see cref="ContainerNode"/> that is the holder of the card.
		/// </summary>
		/// <param name="cardNumber">The number of the card.</param>
		/// <returns>The <see cref="ContainerNode"/> that is the holder of the card.</returns>
		public ContainerNode GetCardHolder(int cardNumber)
		{
			// Resolution depends on the current template: the same card number can return an ace
			// holder in one layout and a regular slot holder in another.
			return GetCardSceneItemModel(cardNumber).CardHolder;
		}

		/// <summary>
		/// Plays the new but uncollected item sound.
		/// </summary>
		public void PlayNewItemSound()
		{
			// Sends the playNewSound event to the sounds container's state machine.
			SoundsStatesContainer_PlayNewSound();
		}

		/// <summary>
		/// Sets the power items tutorial button visibility. It should only be visible on group with power items.
		/// </summary>
		/// <param name="visible">Whether the power items tutorial button is to be visible.</param>
		public void SetPowerItemsTutorialButtonVisibility(bool visible)
		{
			// Hidden is the inverse of the requested visibility.
			_powerInfo.Hidden = !visible;
		}

		/// <summary>
		/// Sets the group template.
		/// </summary>
		/// <param name="cardLayoutTemplate">The <see cref="CardLayoutTemplate"/> to set.</param>
		public void SetGroupTemplate(CardLayoutTemplate cardLayoutTemplate)
		{
			// The intro runs before the current template is stored, so if the lookup throws
			// (template not in the list) the previous template stays current.
			_cardLayoutTemplates.First(x => x.CardLayoutTemplate == cardLayoutTemplate).Intro.Invoke();
			// From here on, card-holder lookups and the outro use this template.
			_currentCardLayoutTemplate = cardLayoutTemplate;
		}

		/// <summary>
		/// Sets the group template without playing any animation.
		/// </summary>
		/// <param name="cardLayoutTemplate">The <see cref="CardLayoutTemplate"/> to set.</param>
		public void SetGroupLayoutTemplate(CardLayoutTemplate cardLayoutTemplate)
		{
			// Only records the template, so ace mapping and the outro follow it without any intro
			// event being sent.
			_currentCardLayoutTemplate = cardLayoutTemplate;
		}

		/// <summary>
		/// Sets the card layout template.
		/// </summary>
		/// <param name="cardLayoutTemplate">The <see cref="CardLayoutTemplate"/> to set.</param>
		/// <param name="token">The task cancellation token.</param>
		/// <returns>The task to await.</returns>
		public Task SetGroupTemplateAsync(CardLayoutTemplate cardLayoutTemplate, CancellationToken token)
		{
			// Unlike SetGroupTemplate, this leaves _currentCardLayoutTemplate unchanged; card
			// lookups and the outro keep using whichever template was set last.
			return _cardLayoutTemplatesAsync[cardLayoutTemplate].Invoke(token);
		}

		/// <summary>
		/// Shows the current group template outro animation.
		/// </summary>
		public void ShowGroupTemplateOutroAnimation()
		{
			// Plays the outro paired with the template set last; with an unlisted current
			// template, First throws InvalidOperationException.
			_cardLayoutTemplates.First(x => x.CardLayoutTemplate == _currentCardLayoutTemplate).Outro.Invoke();
		}

		/// <summary>
		/// Starts the idle frame animation.
		/// </summary>
		/// <param name="animIds">The list of animation IDs.</param>
		public void StartIdleFrameAnimation(IList<int> animIds)
		{
			// A null or empty id list returns early and leaves any existing timer and _animIds
			// untouched.
			if (animIds.IsNullOrEmpty())
			{
				return;
			}
			// Stored for RunIdleAnimation, which picks from this list on every tick.
			_animIds = animIds;
			// A new one-shot timer with a random first delay between the two interval bounds; each
			// call replaces the previous _idleTimer reference.
			_idleTimer = new GameTimer(RandomUtils.Next(IdleAnimationMinIntervalMs, IdleAnimationMaxIntervalMs), Monosyne.GameTimer.TimerMode.Once);
			// RunIdleAnimation re-arms this same timer, so one Start keeps the idle loop going.
			_idleTimer.Elapsed += RunIdleAnimation;
			_idleTimer.Start();
		}

		private void RunIdleAnimation()
		{
			// Dispose nulls the timer; this guard makes an Elapsed event that arrives afterwards
			// do nothing.
			if (_idleTimer == null)
			{
				return;
			}
			// Stopped before the animation and the reset so the timer is not running while its
			// interval changes.
			_idleTimer.Stop();
			// Picks a random position in the id list, for example with _animIds {2, 15} either
			// position 0 or position 1.
			var randomIndex = RandomUtils.Next(0, _animIds.Count);
			// Ids of 12 or more have no frame animation and are skipped: id 2 shows the
			// ItemStates3 frame, id 15 plays nothing, and the timer is re-armed in both cases.
			if (_animIds[randomIndex] < _cardFrameAnimations.Count)
			{
				_cardFrameAnimations[_animIds[randomIndex]].Invoke();
			}
			// Each tick gets a fresh random delay, so frame effects do not fire on a fixed rhythm.
			_idleTimer.ResetTo(RandomUtils.Next(IdleAnimationMinIntervalMs, IdleAnimationMaxIntervalMs));
			// Restarting the once-mode timer is what turns single shots into a repeating loop.
			_idleTimer.Start();
		}

		/// <summary>
		/// Stops the idle frame animation.
		/// </summary>
		public void StopIdleFrameAnimations()
		{
			// Stops the loop without nulling the timer; StartIdleFrameAnimation creates a new
			// timer when it is called again.
			_idleTimer?.Stop();
		}

		private GenericAlbumCardSceneItemModel GetCardSceneItemModel(int cardNumber)
		{
			// The mapping of the current template decides which card numbers are aces; a template
			// missing from the dictionary throws KeyNotFoundException here.
			var indexMapping = _cardSceneItemModelIndexMappings[_currentCardLayoutTemplate];
			// Ace indices are checked before the list, so a card number that equals an ace index
			// never reaches _cardSceneItemModels.
			if (cardNumber == indexMapping.FirstAceIndex)
			{
				return _firstAceSceneItemModel;
			}
			else if (cardNumber == indexMapping.SecondAceIndex)
			{
				return _secondAceSceneItemModel;
			}
			// Zero-based lookup, for example card number 3, when it is not an ace index, returns
			// the ItemStates4 model; a number outside 0 to 11 makes the List indexer throw
			// ArgumentOutOfRangeException.
			return _cardSceneItemModels[cardNumber];
		}

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			// The timer is only touched on an explicit dispose, not from a finalizer path.
			if (disposing)
			{
				_idleTimer?.Stop();
				// Nulling lets a pending RunIdleAnimation see the guard and return without
				// touching disposed scene nodes.
				_idleTimer = null;
			}
			// Base disposal runs after the timer is stopped, so no idle tick can start once
			// disposal has begun.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each method from here on sends one fixed event name from States to one node's state
		/// machine; the event strings must match the names the scene defines.
		/// </summary>
		public void CardLayoutTemplate_Default()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Default);
		}

		/// <summary>
		/// Layout intro events; SetGroupTemplate reaches these through _cardLayoutTemplates.
		/// </summary>
		public void CardLayoutTemplate_Intro111()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Intro111);
		}

		public void CardLayoutTemplate_Static111()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Static111);
		}

		public void CardLayoutTemplate_Intro112()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Intro112);
		}

		public void CardLayoutTemplate_Static112()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Static112);
		}

		public void CardLayoutTemplate_Intro121()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Intro121);
		}

		public void CardLayoutTemplate_Static121()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Static121);
		}

		/// <summary>
		/// Layout outro events; ShowGroupTemplateOutroAnimation reaches these through
		/// _cardLayoutTemplates.
		/// </summary>
		public void CardLayoutTemplate_Outro111()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Outro111);
		}

		public void CardLayoutTemplate_Outro112()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Outro112);
		}

		public void CardLayoutTemplate_Outro121()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Outro121);
		}

		/// <summary>
		/// Synchronous counterpart of CardLayoutTemplateIntro131Async, sending the same "intro13_1"
		/// event.
		/// </summary>
		public void CardLayoutTemplate_Intro131()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Intro131);
		}

		/// <summary>
		/// Also registered as the outro action of Common13ExtraSetGroup in OnInitialize.
		/// </summary>
		public void CardLayoutTemplate_Static131()
		{
			_cardLayoutTemplate.StateMachine.SendEvent(States.Static131);
		}

		/// <summary>
		/// Checkbox state events for one slot: default, not_collected and collected.
		/// </summary>
		public void ItemStates11checkboxStates_Default()
		{
			_itemStates11checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates11checkboxStates_NotCollected()
		{
			_itemStates11checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates11checkboxStates_Collected()
		{
			_itemStates11checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		/// <summary>
		/// Sends "up" to the checkbox node itself, not to its checkboxStates container.
		/// </summary>
		public void ItemStates11checkboxStatescheckbox_Up()
		{
			_itemStates11checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Frame events for this slot; the ShowFrame methods of slots 1 to 12 are the entries of
		/// _cardFrameAnimations.
		/// </summary>
		public void ItemStates11frameStates_HideFrame()
		{
			_itemStates11frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates11frameStates_ShowFrame()
		{
			_itemStates11frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates10checkboxStates_Default()
		{
			_itemStates10checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates10checkboxStates_NotCollected()
		{
			_itemStates10checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates10checkboxStates_Collected()
		{
			_itemStates10checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates10checkboxStatescheckbox_Up()
		{
			_itemStates10checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates10frameStates_HideFrame()
		{
			_itemStates10frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates10frameStates_ShowFrame()
		{
			_itemStates10frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates9checkboxStates_Default()
		{
			_itemStates9checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates9checkboxStates_NotCollected()
		{
			_itemStates9checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates9checkboxStates_Collected()
		{
			_itemStates9checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates9checkboxStatescheckbox_Up()
		{
			_itemStates9checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates9frameStates_HideFrame()
		{
			_itemStates9frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates9frameStates_ShowFrame()
		{
			_itemStates9frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates8checkboxStates_Default()
		{
			_itemStates8checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates8checkboxStates_NotCollected()
		{
			_itemStates8checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates8checkboxStates_Collected()
		{
			_itemStates8checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates8checkboxStatescheckbox_Up()
		{
			_itemStates8checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates8frameStates_HideFrame()
		{
			_itemStates8frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates8frameStates_ShowFrame()
		{
			_itemStates8frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates7checkboxStates_Default()
		{
			_itemStates7checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates7checkboxStates_NotCollected()
		{
			_itemStates7checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates7checkboxStates_Collected()
		{
			_itemStates7checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates7checkboxStatescheckbox_Up()
		{
			_itemStates7checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates7frameStates_HideFrame()
		{
			_itemStates7frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates7frameStates_ShowFrame()
		{
			_itemStates7frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates6checkboxStates_Default()
		{
			_itemStates6checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates6checkboxStates_NotCollected()
		{
			_itemStates6checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates6checkboxStates_Collected()
		{
			_itemStates6checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates6checkboxStatescheckbox_Up()
		{
			_itemStates6checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates6frameStates_HideFrame()
		{
			_itemStates6frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates6frameStates_ShowFrame()
		{
			_itemStates6frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates5checkboxStates_Default()
		{
			_itemStates5checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates5checkboxStates_NotCollected()
		{
			_itemStates5checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates5checkboxStates_Collected()
		{
			_itemStates5checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates5checkboxStatescheckbox_Up()
		{
			_itemStates5checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates5frameStates_HideFrame()
		{
			_itemStates5frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates5frameStates_ShowFrame()
		{
			_itemStates5frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		/// <summary>
		/// The first ace slot gets checkbox methods only, because it has no frame node.
		/// </summary>
		public void ItemStatesAce1checkboxStates_Default()
		{
			_itemStatesAce1checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStatesAce1checkboxStates_NotCollected()
		{
			_itemStatesAce1checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStatesAce1checkboxStates_Collected()
		{
			_itemStatesAce1checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		/// <summary>
		/// Targets the ace checkbox that is also held by _firstAceSceneItemModel.
		/// </summary>
		public void ItemStatesAce1checkboxStatescheckbox_Up()
		{
			_itemStatesAce1checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates4checkboxStates_Default()
		{
			_itemStates4checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates4checkboxStates_NotCollected()
		{
			_itemStates4checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates4checkboxStates_Collected()
		{
			_itemStates4checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates4checkboxStatescheckbox_Up()
		{
			_itemStates4checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates4frameStates_HideFrame()
		{
			_itemStates4frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates4frameStates_ShowFrame()
		{
			_itemStates4frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates3checkboxStates_Default()
		{
			_itemStates3checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates3checkboxStates_NotCollected()
		{
			_itemStates3checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates3checkboxStates_Collected()
		{
			_itemStates3checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates3checkboxStatescheckbox_Up()
		{
			_itemStates3checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates3frameStates_HideFrame()
		{
			_itemStates3frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates3frameStates_ShowFrame()
		{
			_itemStates3frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates2checkboxStates_Default()
		{
			_itemStates2checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates2checkboxStates_NotCollected()
		{
			_itemStates2checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates2checkboxStates_Collected()
		{
			_itemStates2checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates2checkboxStatescheckbox_Up()
		{
			_itemStates2checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates2frameStates_HideFrame()
		{
			_itemStates2frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates2frameStates_ShowFrame()
		{
			_itemStates2frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		public void ItemStates1checkboxStates_Default()
		{
			_itemStates1checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates1checkboxStates_NotCollected()
		{
			_itemStates1checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates1checkboxStates_Collected()
		{
			_itemStates1checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates1checkboxStatescheckbox_Up()
		{
			_itemStates1checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates1frameStates_HideFrame()
		{
			_itemStates1frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates1frameStates_ShowFrame()
		{
			_itemStates1frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		/// <summary>
		/// The second ace slot, like the first, gets no frame methods.
		/// </summary>
		public void ItemStatesAce2checkboxStates_Default()
		{
			_itemStatesAce2checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStatesAce2checkboxStates_NotCollected()
		{
			_itemStatesAce2checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStatesAce2checkboxStates_Collected()
		{
			_itemStatesAce2checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStatesAce2checkboxStatescheckbox_Up()
		{
			_itemStatesAce2checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates12checkboxStates_Default()
		{
			_itemStates12checkboxStates.StateMachine.SendEvent(States.Default);
		}

		public void ItemStates12checkboxStates_NotCollected()
		{
			_itemStates12checkboxStates.StateMachine.SendEvent(States.NotCollected);
		}

		public void ItemStates12checkboxStates_Collected()
		{
			_itemStates12checkboxStates.StateMachine.SendEvent(States.Collected);
		}

		public void ItemStates12checkboxStatescheckbox_Up()
		{
			_itemStates12checkboxStatescheckbox.StateMachine.SendEvent(States.Up);
		}

		public void ItemStates12frameStates_HideFrame()
		{
			_itemStates12frameStates.StateMachine.SendEvent(States.HideFrame);
		}

		public void ItemStates12frameStates_ShowFrame()
		{
			_itemStates12frameStates.StateMachine.SendEvent(States.ShowFrame);
		}

		/// <summary>
		/// Switches the power info container's state machine between "on" and "off"; the button's
		/// Hidden flag is set separately in SetPowerItemsTutorialButtonVisibility.
		/// </summary>
		public void PowerInfoStates_Off()
		{
			_powerInfoStates.StateMachine.SendEvent(States.Off);
		}

		public void PowerInfoStates_On()
		{
			_powerInfoStates.StateMachine.SendEvent(States.On);
		}

		/// <summary>
		/// Sends "up" to the power info button's own state machine.
		/// </summary>
		public void PowerInfo_Up()
		{
			_powerInfo.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// The sounds container gets both a hide and a play event; PlayNewItemSound uses only the
		/// play event.
		/// </summary>
		public void SoundsStatesContainer_HideNewSound()
		{
			_soundsStatesContainer.StateMachine.SendEvent(States.HideNewSound);
		}

		/// <summary>
		/// Called by PlayNewItemSound.
		/// </summary>
		public void SoundsStatesContainer_PlayNewSound()
		{
			_soundsStatesContainer.StateMachine.SendEvent(States.PlayNewSound);
		}


		/// <summary>
		///  The events callback.
		/// </summary>
		public event Action PowerItemTooltipClicked;

		/// <summary>
		/// Crates the scene's node component.
		/// </summary>
		protected override void InitializeComponents()
		{
			// The three top-level nodes are looked up from the loaded scene object; every other
			// lookup searches below one of them, so they must be found first.
			_cardLayoutTemplate = _sceneObject.FindById<ControlNode>("cardLayoutTemplate");
			_powerInfoStates = _sceneObject.FindById<ControlNode>("powerInfoStates");
			_soundsStatesContainer = _sceneObject.FindById<ControlNode>("soundsStatesContainer");
			// Slot roots are found under the layout template node, so the per-slot lookups below
			// depend on these assignments.
			_itemStates11 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates11");
			_itemStates10 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates10");
			_itemStates9 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates9");
			_itemStates8 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates8");
			_itemStates7 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates7");
			_itemStates6 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates6");
			_itemStates5 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates5");
			_itemStatesAce1 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStatesAce1");
			_itemStates4 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates4");
			_itemStates3 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates3");
			_itemStates2 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates2");
			_itemStates1 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates1");
			_itemStatesAce2 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStatesAce2");
			_itemStates12 = _cardLayoutTemplate.FindById<RenderStatesNode>("ItemStates12");
			// The button is looked up under its own states container, not under the scene root.
			_powerInfo = _powerInfoStates.FindById<ButtonNode>("powerInfo");
			// Every slot uses the same child id "ItemHolder"; searching from that slot's root
			// keeps each lookup apart.
			_itemStates11ItemHolder = _itemStates11.FindById<ContainerNode>("ItemHolder");
			_itemStates10ItemHolder = _itemStates10.FindById<ContainerNode>("ItemHolder");
			_itemStates9ItemHolder = _itemStates9.FindById<ContainerNode>("ItemHolder");
			_itemStates8ItemHolder = _itemStates8.FindById<ContainerNode>("ItemHolder");
			_itemStates7ItemHolder = _itemStates7.FindById<ContainerNode>("ItemHolder");
			_itemStates6ItemHolder = _itemStates6.FindById<ContainerNode>("ItemHolder");
			_itemStates5ItemHolder = _itemStates5.FindById<ContainerNode>("ItemHolder");
			_itemStatesAce1ItemHolder = _itemStatesAce1.FindById<ContainerNode>("ItemHolder");
			_itemStates4ItemHolder = _itemStates4.FindById<ContainerNode>("ItemHolder");
			_itemStates3ItemHolder = _itemStates3.FindById<ContainerNode>("ItemHolder");
			_itemStates2ItemHolder = _itemStates2.FindById<ContainerNode>("ItemHolder");
			_itemStates1ItemHolder = _itemStates1.FindById<ContainerNode>("ItemHolder");
			_itemStatesAce2ItemHolder = _itemStatesAce2.FindById<ContainerNode>("ItemHolder");
			_itemStates12ItemHolder = _itemStates12.FindById<ContainerNode>("ItemHolder");
			// The checkbox containers must be assigned before the checkbox lookups below, which
			// search inside them.
			_itemStates11checkboxStates = _itemStates11.FindById<ControlNode>("checkboxStates");
			_itemStates10checkboxStates = _itemStates10.FindById<ControlNode>("checkboxStates");
			_itemStates9checkboxStates = _itemStates9.FindById<ControlNode>("checkboxStates");
			_itemStates8checkboxStates = _itemStates8.FindById<ControlNode>("checkboxStates");
			_itemStates7checkboxStates = _itemStates7.FindById<ControlNode>("checkboxStates");
			_itemStates6checkboxStates = _itemStates6.FindById<ControlNode>("checkboxStates");
			_itemStates5checkboxStates = _itemStates5.FindById<ControlNode>("checkboxStates");
			_itemStatesAce1checkboxStates = _itemStatesAce1.FindById<ControlNode>("checkboxStates");
			_itemStates4checkboxStates = _itemStates4.FindById<ControlNode>("checkboxStates");
			_itemStates3checkboxStates = _itemStates3.FindById<ControlNode>("checkboxStates");
			_itemStates2checkboxStates = _itemStates2.FindById<ControlNode>("checkboxStates");
			_itemStates1checkboxStates = _itemStates1.FindById<ControlNode>("checkboxStates");
			_itemStatesAce2checkboxStates = _itemStatesAce2.FindById<ControlNode>("checkboxStates");
			_itemStates12checkboxStates = _itemStates12.FindById<ControlNode>("checkboxStates");
			// Only the twelve regular slots have a frameStates child; the ace slots are not
			// queried for one.
			_itemStates11frameStates = _itemStates11.FindById<ControlNode>("frameStates");
			_itemStates10frameStates = _itemStates10.FindById<ControlNode>("frameStates");
			_itemStates9frameStates = _itemStates9.FindById<ControlNode>("frameStates");
			_itemStates8frameStates = _itemStates8.FindById<ControlNode>("frameStates");
			_itemStates7frameStates = _itemStates7.FindById<ControlNode>("frameStates");
			_itemStates6frameStates = _itemStates6.FindById<ControlNode>("frameStates");
			_itemStates5frameStates = _itemStates5.FindById<ControlNode>("frameStates");
			_itemStates4frameStates = _itemStates4.FindById<ControlNode>("frameStates");
			_itemStates3frameStates = _itemStates3.FindById<ControlNode>("frameStates");
			_itemStates2frameStates = _itemStates2.FindById<ControlNode>("frameStates");
			_itemStates1frameStates = _itemStates1.FindById<ControlNode>("frameStates");
			_itemStates12frameStates = _itemStates12.FindById<ControlNode>("frameStates");
			_itemStates11itemPlaceholder = _itemStates11.FindById<WidgetNode>("itemPlaceholder");
			_itemStates10itemPlaceholder = _itemStates10.FindById<WidgetNode>("itemPlaceholder");
			_itemStates9itemPlaceholder = _itemStates9.FindById<WidgetNode>("itemPlaceholder");
			_itemStates8itemPlaceholder = _itemStates8.FindById<WidgetNode>("itemPlaceholder");
			_itemStates7itemPlaceholder = _itemStates7.FindById<WidgetNode>("itemPlaceholder");
			_itemStates6itemPlaceholder = _itemStates6.FindById<WidgetNode>("itemPlaceholder");
			_itemStates5itemPlaceholder = _itemStates5.FindById<WidgetNode>("itemPlaceholder");
			_itemStates4itemPlaceholder = _itemStates4.FindById<WidgetNode>("itemPlaceholder");
			_itemStates3itemPlaceholder = _itemStates3.FindById<WidgetNode>("itemPlaceholder");
			_itemStates2itemPlaceholder = _itemStates2.FindById<WidgetNode>("itemPlaceholder");
			_itemStates1itemPlaceholder = _itemStates1.FindById<WidgetNode>("itemPlaceholder");
			_itemStates12itemPlaceholder = _itemStates12.FindById<WidgetNode>("itemPlaceholder");
			// Last lookup level: each checkbox is found inside its slot's checkboxStates
			// container.
			_itemStates11checkboxStatescheckbox = _itemStates11checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates10checkboxStatescheckbox = _itemStates10checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates9checkboxStatescheckbox = _itemStates9checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates8checkboxStatescheckbox = _itemStates8checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates7checkboxStatescheckbox = _itemStates7checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates6checkboxStatescheckbox = _itemStates6checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates5checkboxStatescheckbox = _itemStates5checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStatesAce1checkboxStatescheckbox = _itemStatesAce1checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates4checkboxStatescheckbox = _itemStates4checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates3checkboxStatescheckbox = _itemStates3checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates2checkboxStatescheckbox = _itemStates2checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates1checkboxStatescheckbox = _itemStates1checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStatesAce2checkboxStatescheckbox = _itemStatesAce2checkboxStates.FindById<CheckBoxNode>("checkbox");
			_itemStates12checkboxStatescheckbox = _itemStates12checkboxStates.FindById<CheckBoxNode>("checkbox");
			// Base initialization runs only after all node fields are assigned.
			base.InitializeComponents();
		}

		/// <summary>
		/// Ui states for scene <see cref="StateMachineController" />.
		/// </summary>
		public static class States
		{
			/// <summary>
			/// Event names sent to the scene state machines; one name can be used by several
			/// machines, such as Default for the layout and for every checkbox container.
			/// </summary>
			public const string Default = "default";

			public const string Intro111 = "intro11_1";

			public const string Static111 = "static11_1";

			public const string Intro112 = "intro11_2";

			public const string Static112 = "static11_2";

			public const string Intro121 = "intro12_1";

			public const string Static121 = "static12_1";

			public const string Outro111 = "outro11_1";

			public const string Outro112 = "outro11_2";

			public const string Outro121 = "outro12_1";

			/// <summary>
			/// Same string as the literal posted in CardLayoutTemplateIntro131Async.
			/// </summary>
			public const string Intro131 = "intro13_1";

			public const string Static131 = "static13_1";

			/// <summary>
			/// Checkbox container events sent by the *checkboxStates_NotCollected and
			/// *checkboxStates_Collected methods.
			/// </summary>
			public const string NotCollected = "not_collected";

			public const string Collected = "collected";

			/// <summary>
			/// Sent to the checkbox nodes and to the power info button.
			/// </summary>
			public const string Up = "up";

			/// <summary>
			/// Frame events; only ShowFrame is used by the idle animation loop.
			/// </summary>
			public const string HideFrame = "hideFrame";

			public const string ShowFrame = "showFrame";

			/// <summary>
			/// Power info container events.
			/// </summary>
			public const string Off = "off";

			public const string On = "on";

			/// <summary>
			/// Sounds container events; PlayNewSound backs PlayNewItemSound.
			/// </summary>
			public const string HideNewSound = "hideNewSound";

			public const string PlayNewSound = "playNewSound";
		}
	}
}
