/*
 * Drives a card album page made of fourteen slots: twelve numbered item slots and two ace slots.
 * Each slot has a holder node for the card and a checkbox whose states control has its own state
 * machine. InitializeComponents finds every node by ID in the scene tree. OnInitialize then wraps
 * each slot's nodes in a GenericAlbumCardSceneItemModel and builds two tables keyed by
 * CardLayoutTemplate. SetGroupTemplate stores the current layout and fires that layout's intro
 * event. GetCardHolder, GetCheckBox and SetCheckBoxState then turn a card number into a slot using
 * the current layout's ace indices.
 */
using System;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Monosyne.Scene.V3.Widgets;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.GroupPages
{
	[SceneResource("GenericAlbum/CardLayoutTemplates/jokerChest.object", AsyncStates.Disabled)]
	public class GenericAlbumItemPickerGroupPageUiControl : UiControl
	{
		/// <summary>
		/// Numbered slot models, built in OnInitialize. List index i holds the nodes of item i + 1,
		/// so index 0 is item 1 and index 11 is item 12.
		/// </summary>
		private List<GenericAlbumCardSceneItemModel> _cardSceneItemModels;
		
		/// <summary>
		/// Maps each supported layout to the method that sends its intro event. SetGroupTemplate
		/// invokes the entry for the chosen layout.
		/// </summary>
		private Dictionary<CardLayoutTemplate, Action> _cardLayoutTemplates;
		
		/// <summary>
		/// Set by SetGroupTemplate and read by every card lookup, because it selects which index
		/// mapping applies.
		/// </summary>
		private CardLayoutTemplate _currentLayoutTemplate;
		/// <summary>
		/// Ace index mapping for each layout, keyed by the same three templates as
		/// _cardLayoutTemplates. Card lookups compare the caller's card number against the
		/// mapping's FirstAceIndex and SecondAceIndex.
		/// </summary>
		private Dictionary<CardLayoutTemplate, CardSceneItemModelIndexMapping> _cardSceneItemModelIndexMappings;

		
		/// <summary>
		/// The ace slots are kept apart from _cardSceneItemModels, so a card number only reaches
		/// them by matching an ace index in the current mapping.
		/// </summary>
		private GenericAlbumCardSceneItemModel _firstAceSceneItemModel;
		private GenericAlbumCardSceneItemModel _secondAceSceneItemModel;
		
		/// <summary>
		/// Only hands the root node to the base control; all setup happens in InitializeComponents
		/// and OnInitialize.
		/// </summary>
		public GenericAlbumItemPickerGroupPageUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		#region States

		/// <summary>
		/// Event names for the layout and checkbox state machines. The generated methods below pass
		/// the same values as string literals, so a changed name has to be changed in both places.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string Intro111 = "intro11_1";
			public const string Static111 = "static11_1";
			public const string Intro112 = "intro11_2";
			public const string Static112 = "static11_2";
			public const string Intro121 = "intro12_1";
			public const string Static121 = "static12_1";
			public const string NotCollected = "not_collected";
			public const string Collected = "collected";
			public const string Up = "up";
		}

		#endregion

		/// <summary>
		/// Builds the slot models and layout tables from the node fields, so it depends on
		/// InitializeComponents having filled those fields already; a field still null at that
		/// point would be stored in a model as null.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			// The order of the entries matters, because GetCardSceneItemModel indexes this list
			// directly with the card number.
			_cardSceneItemModels = new List<GenericAlbumCardSceneItemModel>()
			{ 
				new GenericAlbumCardSceneItemModel(_itemStates1ItemHolder, _itemStates1checkboxStatescheckbox, _itemStates1checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates2ItemHolder, _itemStates2checkboxStatescheckbox, _itemStates2checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates3ItemHolder, _itemStates3checkboxStatescheckbox, _itemStates3checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates4ItemHolder, _itemStates4checkboxStatescheckbox, _itemStates4checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates5ItemHolder, _itemStates5checkboxStatescheckbox, _itemStates5checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates6ItemHolder, _itemStates6checkboxStatescheckbox, _itemStates6checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates7ItemHolder, _itemStates7checkboxStatescheckbox, _itemStates7checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates8ItemHolder, _itemStates8checkboxStatescheckbox, _itemStates8checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates9ItemHolder, _itemStates9checkboxStatescheckbox, _itemStates9checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates10ItemHolder, _itemStates10checkboxStatescheckbox, _itemStates10checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates11ItemHolder, _itemStates11checkboxStatescheckbox, _itemStates11checkboxStates),
				new GenericAlbumCardSceneItemModel(_itemStates12ItemHolder, _itemStates12checkboxStatescheckbox, _itemStates12checkboxStates)
			};
			// Each ace model uses the same node triple as a numbered slot: holder, checkbox,
			// checkbox states control.
			_firstAceSceneItemModel = new GenericAlbumCardSceneItemModel(_itemStatesAce1ItemHolder, 
				_itemStatesAce1checkboxStatescheckbox, _itemStatesAce1checkboxStates);
			
			_secondAceSceneItemModel = new GenericAlbumCardSceneItemModel(_itemStatesAce2ItemHolder, 
				_itemStatesAce2checkboxStatescheckbox, _itemStatesAce2checkboxStates);
			
			// Only three layouts have entries. Passing any other template to SetGroupTemplate
			// makes the dictionary indexer throw KeyNotFoundException.
			_cardLayoutTemplates = new Dictionary<CardLayoutTemplate, Action>{{CardLayoutTemplate.Common11Pegasus1Group,
				CardLayoutTemplate_Intro111}, {CardLayoutTemplate.Common11Pegasus2Group, 
				CardLayoutTemplate_Intro112},{CardLayoutTemplate.Common12Pegasus1Group,
				CardLayoutTemplate_Intro121}};
			
			// Holds the three-argument ace mapping for each layout. The lookup code reads only its
			// FirstAceIndex and SecondAceIndex.
			_cardSceneItemModelIndexMappings = new Dictionary<CardLayoutTemplate, CardSceneItemModelIndexMapping>{{CardLayoutTemplate.Common11Pegasus1Group,
				new CardSceneItemModelIndexMapping(10, 11, -1)}, {CardLayoutTemplate.Common11Pegasus2Group, 
				new CardSceneItemModelIndexMapping(10, 11, 12)},{CardLayoutTemplate.Common12Pegasus1Group,new 
					CardSceneItemModelIndexMapping(11, 12, -1)}}; 
		}

		/// <summary>
		/// Call this before any card accessor, since those read the mapping for
		/// _currentLayoutTemplate. The template is stored before the lookup, so an unsupported
		/// template throws only after it has already been stored.
		/// </summary>
		public void SetGroupTemplate(CardLayoutTemplate cardLayoutTemplate)
		{
			_currentLayoutTemplate = cardLayoutTemplate;
			// The ?. skips a null delegate. The entries stored in OnInitialize are all method
			// groups, so in practice this sends the layout's intro event.
			_cardLayoutTemplates[cardLayoutTemplate]?.Invoke();
		}

		/// <summary>
		/// Returns the container that holds the card for this number, resolved through the current
		/// layout as in GetCardSceneItemModel.
		/// </summary>
		public ContainerNode GetCardHolder(int cardNumber)
		{
			return GetCardSceneItemModel(cardNumber).CardHolder;
		}
		
		/// <summary>
		/// Returns the checkbox node of the slot chosen for this card number under the current
		/// layout.
		/// </summary>
		public CheckBoxNode GetCheckBox(int cardNumber)
		{
				return GetCardSceneItemModel(cardNumber).CheckBox;
		}

		/// <summary>
		/// Marks a slot as collected or not. The event goes to the model's CheckBoxStateObject
		/// through PostStateMachineEvent, not to the checkbox node.
		/// </summary>
		public void SetCheckBoxState(int cardNumber, bool isCollected)
		{
			var cardSceneItemModel =  GetCardSceneItemModel(cardNumber);
			// true sends "collected" and false sends "not_collected", the same strings the
			// per-slot _Collected and _NotCollected methods send.
			cardSceneItemModel.CheckBoxStateObject.PostStateMachineEvent(isCollected ? States.Collected : States.NotCollected);
		}

		/// <summary>
		/// Ace indices are checked first, and only then is the number used as a list index. For
		/// example, if FirstAceIndex is 10, card 10 gives the first ace model, while card 3 gives
		/// list entry 3, which is built from item 4's nodes.
		/// </summary>
		private GenericAlbumCardSceneItemModel GetCardSceneItemModel(int cardNumber)
		{
			// Throws KeyNotFoundException if the current template has no mapping, for example when
			// SetGroupTemplate has not yet set a supported layout.
			var indexMapping = _cardSceneItemModelIndexMappings[_currentLayoutTemplate];
			// The first ace is tested before the second, so if both indices were equal the first
			// ace would always win.
			if (cardNumber == indexMapping.FirstAceIndex)
			{
				return _firstAceSceneItemModel;
			} else if (cardNumber == indexMapping.SecondAceIndex)
			{
				return _secondAceSceneItemModel;
			}
			
			// Any number that matches neither ace index must lie in 0–11. Other values make the
			// list indexer throw ArgumentOutOfRangeException.
			return _cardSceneItemModels[cardNumber];
		}
		
		/// <summary>
		/// The layout methods each send one fixed event to the cardLayoutTemplate control's state
		/// machine. The three Intro methods are the ones registered in _cardLayoutTemplates.
		/// </summary>
		public void CardLayoutTemplate_Default()
		{
			_cardLayoutTemplate.StateMachine.SendEvent("default");
		}
		public void CardLayoutTemplate_Intro111()
		{
			_cardLayoutTemplate.StateMachine.SendEvent("intro11_1");
		}
		public void CardLayoutTemplate_Static111()
		{
			_cardLayoutTemplate.StateMachine.SendEvent("static11_1");
		}
		public void CardLayoutTemplate_Intro112()
		{
			_cardLayoutTemplate.StateMachine.SendEvent("intro11_2");
		}
		public void CardLayoutTemplate_Static112()
		{
			_cardLayoutTemplate.StateMachine.SendEvent("static11_2");
		}
		public void CardLayoutTemplate_Intro121()
		{
			_cardLayoutTemplate.StateMachine.SendEvent("intro12_1");
		}
		public void CardLayoutTemplate_Static121()
		{
			_cardLayoutTemplate.StateMachine.SendEvent("static12_1");
		}
		/// <summary>
		/// Each slot has four methods. Three of them send default, not_collected or collected to
		/// its checkboxStates control, and the fourth sends up to the checkbox node inside that
		/// control.
		/// </summary>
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
		/// <summary>
		/// The up event targets the CheckBoxNode itself, a different state machine from the one
		/// that receives the collected events.
		/// </summary>
		public void ItemStates11checkboxStatescheckbox_Up()
		{
			_itemStates11checkboxStatescheckbox.StateMachine.SendEvent("up");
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
		/// <summary>
		/// The first ace slot's methods follow the same four-method pattern, sending to the
		/// ItemStatesAce1 nodes.
		/// </summary>
		public void ItemStatesAce1checkboxStates_Default()
		{
			_itemStatesAce1checkboxStates.StateMachine.SendEvent("default");
		}
		public void ItemStatesAce1checkboxStates_NotCollected()
		{
			_itemStatesAce1checkboxStates.StateMachine.SendEvent("not_collected");
		}
		public void ItemStatesAce1checkboxStates_Collected()
		{
			_itemStatesAce1checkboxStates.StateMachine.SendEvent("collected");
		}
		public void ItemStatesAce1checkboxStatescheckbox_Up()
		{
			_itemStatesAce1checkboxStatescheckbox.StateMachine.SendEvent("up");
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
		/// <summary>
		/// The second ace slot's methods target the ItemStatesAce2 nodes in the same way.
		/// </summary>
		public void ItemStatesAce2checkboxStates_Default()
		{
			_itemStatesAce2checkboxStates.StateMachine.SendEvent("default");
		}
		public void ItemStatesAce2checkboxStates_NotCollected()
		{
			_itemStatesAce2checkboxStates.StateMachine.SendEvent("not_collected");
		}
		public void ItemStatesAce2checkboxStates_Collected()
		{
			_itemStatesAce2checkboxStates.StateMachine.SendEvent("collected");
		}
		public void ItemStatesAce2checkboxStatescheckbox_Up()
		{
			_itemStatesAce2checkboxStatescheckbox.StateMachine.SendEvent("up");
		}
		/// <summary>
		/// Item 12 is the last numbered slot, kept at list index 11 in _cardSceneItemModels.
		/// </summary>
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
		
		


		/// <summary>
		/// Root of all the slot lookups and the target of the layout events; every other node field
		/// is found beneath it.
		/// </summary>
		protected ControlNode _cardLayoutTemplate;

		/// <summary>
		/// Within this class, these per-slot nodes serve only as search roots for that slot's
		/// children in InitializeComponents.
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
		/// Card holders, passed to the slot models and returned by GetCardHolder.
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
		/// Checkbox states controls, which receive the default, not_collected and collected events.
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
		/// Checkbox nodes, returned by GetCheckBox and targeted by the up events.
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

		protected override void InitializeComponents()
		{
			// Each lookup below searches inside a node found earlier, so the parents have to be
			// resolved before their children.
			_cardLayoutTemplate = _sceneObject.FindById<ControlNode>("cardLayoutTemplate");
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

			// Every slot uses the same child ID, ItemHolder, so searching under the slot's own
			// node is what tells the fourteen holders apart.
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

			// Every slot also uses the same ID, checkboxStates, and again the slot node in which
			// the search runs keeps the fourteen controls apart.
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

			// The checkbox sits inside the checkboxStates control, not directly under the slot
			// node, so it is searched for there.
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


			// The base call comes after every field has been assigned.
			base.InitializeComponents();
		}
	}
}
