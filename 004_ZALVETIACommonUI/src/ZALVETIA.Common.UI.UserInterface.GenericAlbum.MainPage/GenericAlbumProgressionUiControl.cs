/*
 * Drives the album main page's progression scene, which has twelve cover nodes, twelve background
 * nodes plus a default background, a character node and a sound node. Each node is steered by
 * sending string events to its state machine. InitializeComponents looks up every node by id in
 * the scene object. OnInitialize then fills BackgroundIconHolders and builds three lists that pair
 * set indices 0 to 11 with cover and background event methods. Public methods take a collected-set
 * count or a list of set ids, pick points from those lists by Index and fire their activate or
 * deactivate action. The lists are null until OnInitialize has run.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album.MainPageProgression;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.MainPage
{
	/// <summary>
	/// The resource attribute names the scene object this control wraps, loaded with
	/// AsyncStates.NOT_ASYNC, and that object is what InitializeComponents searches through
	/// _sceneObject.
	/// </summary>
	[NotUniquePerMoment(2)]
	[DynamicSceneResource("{GenericAlbum}/AlbumMainPage/progression.object", AsyncStates.NOT_ASYNC)]
	public class GenericAlbumProgressionUiControl : UiControl
	{
		/// <summary>
		/// Cover points for indices 0 to 11. The activate action sends the cover's Uncover event
		/// and the deactivate action sends its Hide event.
		/// </summary>
		private List<ProgressionEvidencePoint> _setProgressionActions;
		/// <summary>
		/// Background points for indices 0 to 11. Index 0 drives background1, so a point's index is
		/// one less than its background number.
		/// </summary>
		private List<ProgressionEvidencePoint> _setProgressionBackgroundActions;
		/// <summary>
		/// Built with a single action per point, and ResetAlbumProgression only ever calls
		/// ActivatePointAction on them, which sends each cover's Default event.
		/// </summary>
		private List<ProgressionEvidencePoint> _setProgressionDefaultActions;

		/// <summary>
		/// Keys run from 0 to 12: key 0 is the default background's holder and keys 1 to 12 are
		/// bg1Holder to bg12Holder. These keys are one higher than the background indices used in
		/// _setProgressionBackgroundActions.
		/// </summary>
		public Dictionary<int, ContainerNode> BackgroundIconHolders;

		#region Nodes

		/// <summary>
		/// Control nodes whose state machines receive the events in States. Each is assigned in
		/// InitializeComponents from an id that matches the field name.
		/// </summary>
		protected ControlNode _bgDefault;
		protected ControlNode _background1;
		protected ControlNode _background2;
		protected ControlNode _background3;
		protected ControlNode _background4;
		protected ControlNode _background5;
		protected ControlNode _background6;
		protected ControlNode _background7;
		protected ControlNode _background8;
		protected ControlNode _background9;
		protected ControlNode _background10;
		protected ControlNode _background11;
		protected ControlNode _background12;
		/// <summary>
		/// The cover fields are declared out of numeric order. That is harmless, because each cover
		/// is tied to its index explicitly in OnInitialize, not by declaration order.
		/// </summary>
		protected ControlNode _cover12States;
		protected ControlNode _cover11States;
		protected ControlNode _cover10States;
		protected ControlNode _cover9States;
		protected ControlNode _cover8States;
		protected ControlNode _cover5States;
		protected ControlNode _cover6States;
		protected ControlNode _cover7States;
		protected ControlNode _cover3States;
		protected ControlNode _cover1States;
		protected ControlNode _cover2States;
		protected ControlNode _cover4States;
		/// <summary>
		/// Receives the charIdle and charAction events through AnimateHero.
		/// </summary>
		protected ControlNode _characterStates;
		/// <summary>
		/// Receives off, itemReveal and bgChange, and also parents the _itemReveal and _bgChange
		/// containers.
		/// </summary>
		protected ControlNode _soundStates;

		/// <summary>
		/// Holder containers are found inside their own background node, not at the scene root, and
		/// are exposed through BackgroundIconHolders.
		/// </summary>
		protected ContainerNode _bgDefaultHolder;
		protected ContainerNode _bg1Holder;
		protected ContainerNode _bg2Holder;
		protected ContainerNode _bg3Holder;
		protected ContainerNode _bg4Holder;
		protected ContainerNode _bg5Holder;
		protected ContainerNode _bg6Holder;
		protected ContainerNode _bg7Holder;
		protected ContainerNode _bg8Holder;
		protected ContainerNode _bg9Holder;
		protected ContainerNode _bg10Holder;
		protected ContainerNode _bg11Holder;
		protected ContainerNode _bg12Holder;
		/// <summary>
		/// Both containers are looked up as children of the sound states node.
		/// </summary>
		protected ContainerNode _itemReveal;
		protected ContainerNode _bgChange;

		#endregion

		/// <summary>
		/// All setup happens in the overridden InitializeComponents and OnInitialize, so the
		/// constructor only passes the root node to the base class.
		/// </summary>
		public GenericAlbumProgressionUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		protected override void OnInitialize()
		{
			// The base initialization runs first. InitializeBackgroundIconHolders reads the holder
			// fields filled in InitializeComponents, so if that has not run yet the dictionary
			// values are null.
			base.OnInitialize();
			InitializeBackgroundIconHolders();

			// Method groups become delegates bound to this instance. Each delegate reads its node
			// field only when the action is invoked, not when the list is built.
			_setProgressionActions = new List<ProgressionEvidencePoint>
			{
				new ProgressionEvidencePoint(0, Cover1States_Cover1Uncover, Cover1States_Cover1Hide),
				new ProgressionEvidencePoint(1, Cover2States_Cover2Uncover, Cover2States_Cover2Hide),
				new ProgressionEvidencePoint(2, Cover3States_Cover3Uncover, Cover3States_Cover3Hide),
				new ProgressionEvidencePoint(3, Cover4States_Cover4Uncover, Cover4States_Cover4Hide),
				new ProgressionEvidencePoint(4, Cover5States_Cover5Uncover, Cover5States_Cover5Hide),
				new ProgressionEvidencePoint(5, Cover6States_Cover6Uncover, Cover6States_Cover6Hide),
				new ProgressionEvidencePoint(6, Cover7States_Cover7Uncover, Cover7States_Cover7Hide),
				new ProgressionEvidencePoint(7, Cover8States_Cover8Uncover, Cover8States_Cover8Hide),
				new ProgressionEvidencePoint(8, Cover9States_Cover9Uncover, Cover9States_Cover9Hide),
				new ProgressionEvidencePoint(9, Cover10States_Cover10Uncover, Cover10States_Cover10Hide),
				new ProgressionEvidencePoint(10, Cover11States_Cover11Uncover, Cover11States_Cover11Hide),
				new ProgressionEvidencePoint(11, Cover12States_Cover12Uncover, Cover12States_Cover12Hide)
			};

			// Each default point carries only one action. ResetAlbumProgression fires it for all
			// twelve covers at once.
			_setProgressionDefaultActions = new List<ProgressionEvidencePoint>
			{
				new ProgressionEvidencePoint(0, Cover1States_Cover1Default),
				new ProgressionEvidencePoint(1, Cover2States_Cover2Default),
				new ProgressionEvidencePoint(2, Cover3States_Cover3Default),
				new ProgressionEvidencePoint(3, Cover4States_Cover4Default),
				new ProgressionEvidencePoint(4, Cover5States_Cover5Default),
				new ProgressionEvidencePoint(5, Cover6States_Cover6Default),
				new ProgressionEvidencePoint(6, Cover7States_Cover7Default),
				new ProgressionEvidencePoint(7, Cover8States_Cover8Default),
				new ProgressionEvidencePoint(8, Cover9States_Cover9Default),
				new ProgressionEvidencePoint(9, Cover10States_Cover10Default),
				new ProgressionEvidencePoint(10, Cover11States_Cover11Default),
				new ProgressionEvidencePoint(11, Cover12States_Cover12Default)
			};

			// The trailing comma after the last entry is allowed in a C# collection initializer;
			// the list still holds exactly twelve points.
			_setProgressionBackgroundActions = new List<ProgressionEvidencePoint>
			{
				new ProgressionEvidencePoint(0, Background1_On, Background1_Off),
				new ProgressionEvidencePoint(1, Background2_On, Background2_Off),
				new ProgressionEvidencePoint(2, Background3_On, Background3_Off),
				new ProgressionEvidencePoint(3, Background4_On, Background4_Off),
				new ProgressionEvidencePoint(4, Background5_On, Background5_Off),
				new ProgressionEvidencePoint(5, Background6_On, Background6_Off),
				new ProgressionEvidencePoint(6, Background7_On, Background7_Off),
				new ProgressionEvidencePoint(7, Background8_On, Background8_Off),
				new ProgressionEvidencePoint(8, Background9_On, Background9_Off),
				new ProgressionEvidencePoint(9, Background10_On, Background10_Off),
				new ProgressionEvidencePoint(10, Background11_On, Background11_Off),
				new ProgressionEvidencePoint(11, Background12_On, Background12_Off),
			};
		}

		/// <summary>
		/// Rebuilds the dictionary from the current holder fields each time it is called, replacing
		/// any earlier instance that callers may still hold.
		/// </summary>
		private void InitializeBackgroundIconHolders()
		{
			// Collection initializer keys must be distinct, and they are, so Add never throws
			// here.
			BackgroundIconHolders = new Dictionary<int, ContainerNode>
			{
				{0, _bgDefaultHolder},
				{1, _bg1Holder},
				{2, _bg2Holder},
				{3, _bg3Holder},
				{4, _bg4Holder},
				{5, _bg5Holder},
				{6, _bg6Holder},
				{7, _bg7Holder},
				{8, _bg8Holder},
				{9, _bg9Holder},
				{10, _bg10Holder},
				{11, _bg11Holder},
				{12, _bg12Holder},
			};
		}

		/// <summary>
		/// Shows exactly one background chosen by how many of the ids 0 to 11 appear in the list,
		/// not by which ones appear. For example, ids {0, 3, 7, 20} give a count of 3 because 20
		/// matches no point. Background index 2 (background3) is then turned on, the other eleven
		/// are turned off and the default background is turned off. A non-null list is needed,
		/// since Contains is called on it for every point.
		/// </summary>
		public void ActivateBackgroundProgressionBySetIds(List<int> collectedSetIds)
		{
			// Counts points, not list entries, so duplicate ids add nothing and the result is
			// capped at 12.
			int collectedPointsCount = _setProgressionBackgroundActions.Count(point => collectedSetIds.Contains(point.Index));

			// With no matching ids, the else branch only turns the default background on and sends
			// nothing to the twelve backgrounds, so any that are already on stay on.
			if (collectedPointsCount > 0)
			{
				// Called with its default argument, this sends Off to the default background
				// before the numbered background is chosen.
				SetDefaultProgressState();
				_setProgressionBackgroundActions.ForEach(set =>
				{
					// A count of 12 selects index 11, which is background12. A count of 1 selects
					// index 0, which is background1.
					if (set.Index == collectedPointsCount - 1)
						set.ActivatePointAction();
					else
						set.DeactivatePointAction();
				});
			}
			else
			{
				// Passing true sends On to the default background.
				SetDefaultProgressState(true);
			}
		}

        /// <summary>
        /// Sends Off to the twelve numbered backgrounds but leaves the default background as it is.
        /// </summary>
        public void DeactivateAllProgressionBackgrounds()
        {
            _setProgressionBackgroundActions.ForEach(set => set.DeactivatePointAction());
        }

        /// <summary>
        /// Sends each cover's Default event. Backgrounds, the character and sound nodes are not
        /// touched.
        /// </summary>
        public void ResetAlbumProgression()
		{
			_setProgressionDefaultActions.ForEach(set => set.ActivatePointAction());
		}

		/// <summary>
		/// Uncovers only the cover for the newest set. A count of 5 finds index 4 and sends
		/// cover5Uncover. A count of 0, a negative count or one above 12 finds no point, so the
		/// null-conditional call does nothing.
		/// </summary>
		public void ActivateSetProgressionAnimation(int collectedSetCount)
		{
			// FirstOrDefault returns null when nothing matches, and the ?. operator then skips the
			// call instead of throwing.
			_setProgressionActions.FirstOrDefault(spa => spa.Index == collectedSetCount - 1)?.ActivatePointAction();
		}

		/// <summary>
		/// Sends Hide to every cover up to the collected count in one step, with no per-cover
		/// uncover. A count of 3 selects indices 0, 1 and 2 and hides covers 1 to 3. A count of 0
		/// or less hides nothing, and a count of 12 or more hides all twelve.
		/// </summary>
		public void ActivateSetProgressionWithoutAnimation(int collectedSetCount)
		{
			_setProgressionActions.Where(spa => spa.Index <= collectedSetCount - 1).ForEach(spa => spa.DeactivatePointAction());
		}

		/// <summary>
		/// A true argument sends charAction to the character node; the default of false sends
		/// charIdle.
		/// </summary>
		public void AnimateHero(bool isProgressionAnimation = false)
		{
			if (isProgressionAnimation == true)
			{
				CharacterStates_CharAction();
			}
			else
			{
				CharacterStates_CharIdle();
			}
		}

		/// <summary>
		/// The default of false turns the default background off. That is the call
		/// ActivateBackgroundProgressionBySetIds makes before it shows a numbered background.
		/// </summary>
		public void SetDefaultProgressState(bool isVisible = false)
		{
			if (isVisible == true)
			{

				BgDefault_On();
			}
			else
			{
				
				BgDefault_Off();
			}
		}

		#region FSM Messages

		#region Defaults

		/// <summary>
		/// Every method in this region sends one event from States to one node's state machine and
		/// does nothing else. Each node field must already be set by InitializeComponents.
		/// </summary>
		public void BgDefault_Off()
		{
            _bgDefault.StateMachine.SendEvent(States.Off);
        }

        public void BgDefault_On()
        {
            _bgDefault.StateMachine.SendEvent(States.On);
        }

        /// <summary>
        /// The numbered backgrounds share the plain on and off events. Which background reacts
        /// depends only on the node the event is sent to.
        /// </summary>
        public void Background1_Off()
        {
            _background1.StateMachine.SendEvent(States.Off);
        }

        public void Background1_On()
        {
            _background1.StateMachine.SendEvent(States.On);
        }

        public void Background2_Off()
        {
            _background2.StateMachine.SendEvent(States.Off);
        }

        public void Background2_On()
        {
            _background2.StateMachine.SendEvent(States.On);
        }

        public void Background3_Off()
        {
            _background3.StateMachine.SendEvent(States.Off);
        }

        public void Background3_On()
        {
            _background3.StateMachine.SendEvent(States.On);
        }

        public void Background4_Off()
        {
            _background4.StateMachine.SendEvent(States.Off);
        }

        public void Background4_On()
        {
            _background4.StateMachine.SendEvent(States.On);
        }

        public void Background5_Off()
        {
            _background5.StateMachine.SendEvent(States.Off);
        }

        public void Background5_On()
        {
            _background5.StateMachine.SendEvent(States.On);
        }

        public void Background6_Off()
        {
            _background6.StateMachine.SendEvent(States.Off);
        }

        public void Background6_On()
        {
            _background6.StateMachine.SendEvent(States.On);
        }

        public void Background7_Off()
        {
            _background7.StateMachine.SendEvent(States.Off);
        }

        public void Background7_On()
        {
            _background7.StateMachine.SendEvent(States.On);
        }

        public void Background8_Off()
        {
            _background8.StateMachine.SendEvent(States.Off);
        }

        public void Background8_On()
        {
            _background8.StateMachine.SendEvent(States.On);
        }

        public void Background9_Off()
        {
            _background9.StateMachine.SendEvent(States.Off);
        }

        public void Background9_On()
        {
            _background9.StateMachine.SendEvent(States.On);
        }

        public void Background10_Off()
        {
            _background10.StateMachine.SendEvent(States.Off);
        }

        public void Background10_On()
        {
            _background10.StateMachine.SendEvent(States.On);
        }

        public void Background11_Off()
        {
            _background11.StateMachine.SendEvent(States.Off);
        }

        public void Background11_On()
        {
            _background11.StateMachine.SendEvent(States.On);
        }

        public void Background12_Off()
        {
            _background12.StateMachine.SendEvent(States.Off);
        }

        public void Background12_On()
        {
            _background12.StateMachine.SendEvent(States.On);
        }

        /// <summary>
        /// Each cover has its own event names, such as cover12Default, cover12Uncover and
        /// cover12Hide, rather than shared names like the backgrounds.
        /// </summary>
        public void Cover12States_Cover12Default()
        {
            _cover12States.StateMachine.SendEvent(States.Cover12Default);
        }

        public void Cover12States_Cover12Uncover()
        {
            _cover12States.StateMachine.SendEvent(States.Cover12Uncover);
        }

        public void Cover12States_Cover12Hide()
        {
            _cover12States.StateMachine.SendEvent(States.Cover12Hide);
        }

        public void Cover11States_Cover11Default()
        {
            _cover11States.StateMachine.SendEvent(States.Cover11Default);
        }

        public void Cover11States_Cover11Uncover()
        {
            _cover11States.StateMachine.SendEvent(States.Cover11Uncover);
        }

        public void Cover11States_Cover11Hide()
        {
            _cover11States.StateMachine.SendEvent(States.Cover11Hide);
        }

        public void Cover10States_Cover10Default()
        {
            _cover10States.StateMachine.SendEvent(States.Cover10Default);
        }

        public void Cover10States_Cover10Uncover()
        {
            _cover10States.StateMachine.SendEvent(States.Cover10Uncover);
        }

        public void Cover10States_Cover10Hide()
        {
            _cover10States.StateMachine.SendEvent(States.Cover10Hide);
        }

        public void Cover9States_Cover9Default()
        {
            _cover9States.StateMachine.SendEvent(States.Cover9Default);
        }

        public void Cover9States_Cover9Uncover()
        {
            _cover9States.StateMachine.SendEvent(States.Cover9Uncover);
        }

        public void Cover9States_Cover9Hide()
        {
            _cover9States.StateMachine.SendEvent(States.Cover9Hide);
        }

        public void Cover8States_Cover8Default()
        {
            _cover8States.StateMachine.SendEvent(States.Cover8Default);
        }

        public void Cover8States_Cover8Uncover()
        {
            _cover8States.StateMachine.SendEvent(States.Cover8Uncover);
        }

        public void Cover8States_Cover8Hide()
        {
            _cover8States.StateMachine.SendEvent(States.Cover8Hide);
        }

        public void Cover5States_Cover5Default()
        {
            _cover5States.StateMachine.SendEvent(States.Cover5Default);
        }

        public void Cover5States_Cover5Uncover()
        {
            _cover5States.StateMachine.SendEvent(States.Cover5Uncover);
        }

        public void Cover5States_Cover5Hide()
        {
            _cover5States.StateMachine.SendEvent(States.Cover5Hide);
        }

        public void Cover6States_Cover6Default()
        {
            _cover6States.StateMachine.SendEvent(States.Cover6Default);
        }

        public void Cover6States_Cover6Uncover()
        {
            _cover6States.StateMachine.SendEvent(States.Cover6Uncover);
        }

        public void Cover6States_Cover6Hide()
        {
            _cover6States.StateMachine.SendEvent(States.Cover6Hide);
        }

        public void Cover7States_Cover7Default()
        {
            _cover7States.StateMachine.SendEvent(States.Cover7Default);
        }

        public void Cover7States_Cover7Uncover()
        {
            _cover7States.StateMachine.SendEvent(States.Cover7Uncover);
        }

        public void Cover7States_Cover7Hide()
        {
            _cover7States.StateMachine.SendEvent(States.Cover7Hide);
        }

        public void Cover3States_Cover3Default()
        {
            _cover3States.StateMachine.SendEvent(States.Cover3Default);
        }

        public void Cover3States_Cover3Uncover()
        {
            _cover3States.StateMachine.SendEvent(States.Cover3Uncover);
        }

        public void Cover3States_Cover3Hide()
        {
            _cover3States.StateMachine.SendEvent(States.Cover3Hide);
        }

        public void Cover1States_Cover1Default()
        {
            _cover1States.StateMachine.SendEvent(States.Cover1Default);
        }

        public void Cover1States_Cover1Uncover()
        {
            _cover1States.StateMachine.SendEvent(States.Cover1Uncover);
        }

        public void Cover1States_Cover1Hide()
        {
            _cover1States.StateMachine.SendEvent(States.Cover1Hide);
        }

        public void Cover2States_Cover2Default()
        {
            _cover2States.StateMachine.SendEvent(States.Cover2Default);
        }

        public void Cover2States_Cover2Uncover()
        {
            _cover2States.StateMachine.SendEvent(States.Cover2Uncover);
        }

        public void Cover2States_Cover2Hide()
        {
            _cover2States.StateMachine.SendEvent(States.Cover2Hide);
        }

        public void Cover4States_Cover4Default()
        {
            _cover4States.StateMachine.SendEvent(States.Cover4Default);
        }

        public void Cover4States_Cover4Uncover()
        {
            _cover4States.StateMachine.SendEvent(States.Cover4Uncover);
        }

        public void Cover4States_Cover4Hide()
        {
            _cover4States.StateMachine.SendEvent(States.Cover4Hide);
        }

        /// <summary>
        /// Called only through AnimateHero within this class.
        /// </summary>
        public void CharacterStates_CharIdle()
        {
            _characterStates.StateMachine.SendEvent(States.CharIdle);
        }

        public void CharacterStates_CharAction()
        {
            _characterStates.StateMachine.SendEvent(States.CharAction);
        }

        /// <summary>
        /// Sends the same off string used for the backgrounds, but here it goes to the sound node's
        /// state machine.
        /// </summary>
        public void SoundStates_Off()
        {
            _soundStates.StateMachine.SendEvent(States.Off);
        }

        /// <summary>
        /// Sends itemReveal, the same string as the id of the _itemReveal container under this
        /// node.
        /// </summary>
        public void SoundStates_ItemReveal()
        {
            _soundStates.StateMachine.SendEvent(States.ItemReveal);
        }

        /// <summary>
        /// Sends bgChange, the same string as the id of the _bgChange container under this node.
        /// </summary>
        public void SoundStates_BgChange()
        {
            _soundStates.StateMachine.SendEvent(States.BgChange);
        }

        #endregion

        #endregion
        
        /// <summary>
        /// Every lookup uses the scene ids below, so renaming a node in the scene object means
        /// changing the matching string here.
        /// </summary>
        protected override void InitializeComponents()
		{
			// Each inner block searches inside the background node just found, so a holder with
			// the same id elsewhere in the scene is not picked up.
			_bgDefault = _sceneObject.FindById<ControlNode>("bgDefault");
			{
				_bgDefaultHolder = _bgDefault.FindById<ContainerNode>("bgDefaultHolder");
			}

			_background1 = _sceneObject.FindById<ControlNode>("background1");
			{
				_bg1Holder = _background1.FindById<ContainerNode>("bg1Holder");
			}

			_background2 = _sceneObject.FindById<ControlNode>("background2");
			{
				_bg2Holder = _background2.FindById<ContainerNode>("bg2Holder");
			}

			_background3 = _sceneObject.FindById<ControlNode>("background3");
			{
				_bg3Holder = _background3.FindById<ContainerNode>("bg3Holder");
			}

			_background4 = _sceneObject.FindById<ControlNode>("background4");
			{
				_bg4Holder = _background4.FindById<ContainerNode>("bg4Holder");
			}

			_background5 = _sceneObject.FindById<ControlNode>("background5");
			{
				_bg5Holder = _background5.FindById<ContainerNode>("bg5Holder");
			}

			_background6 = _sceneObject.FindById<ControlNode>("background6");
			{
				_bg6Holder = _background6.FindById<ContainerNode>("bg6Holder");
			}

			_background7 = _sceneObject.FindById<ControlNode>("background7");
			{
				_bg7Holder = _background7.FindById<ContainerNode>("bg7Holder");
			}

			_background8 = _sceneObject.FindById<ControlNode>("background8");
			{
				_bg8Holder = _background8.FindById<ContainerNode>("bg8Holder");
			}

			_background9 = _sceneObject.FindById<ControlNode>("background9");
			{
				_bg9Holder = _background9.FindById<ContainerNode>("bg9Holder");
			}

			_background10 = _sceneObject.FindById<ControlNode>("background10");
			{
				_bg10Holder = _background10.FindById<ContainerNode>("bg10Holder");
			}

			_background11 = _sceneObject.FindById<ControlNode>("background11");
			{
				_bg11Holder = _background11.FindById<ContainerNode>("bg11Holder");
			}

			_background12 = _sceneObject.FindById<ControlNode>("background12");
			{
				_bg12Holder = _background12.FindById<ContainerNode>("bg12Holder");
			}

			// The cover lookups use the scene root directly; their order has no effect because
			// each assignment is independent.
			_cover12States = _sceneObject.FindById<ControlNode>("cover12States");
			_cover11States = _sceneObject.FindById<ControlNode>("cover11States");
			_cover10States = _sceneObject.FindById<ControlNode>("cover10States");
			_cover9States = _sceneObject.FindById<ControlNode>("cover9States");
			_cover8States = _sceneObject.FindById<ControlNode>("cover8States");
			_cover5States = _sceneObject.FindById<ControlNode>("cover5States");
			_cover6States = _sceneObject.FindById<ControlNode>("cover6States");
			_cover7States = _sceneObject.FindById<ControlNode>("cover7States");
			_cover3States = _sceneObject.FindById<ControlNode>("cover3States");
			_cover1States = _sceneObject.FindById<ControlNode>("cover1States");
			_cover2States = _sceneObject.FindById<ControlNode>("cover2States");
			_cover4States = _sceneObject.FindById<ControlNode>("cover4States");
			_characterStates = _sceneObject.FindById<ControlNode>("characterStates");
			_soundStates = _sceneObject.FindById<ControlNode>("soundStates");

			// These two lookups depend on _soundStates having been assigned on the line before.
			_itemReveal = _soundStates.FindById<ContainerNode>("itemReveal");
			_bgChange = _soundStates.FindById<ContainerNode>("bgChange");

			// The base call comes after every field is assigned, so anything the base does next
			// already sees the nodes.
			base.InitializeComponents();
		}

		#region FSM States

		/// <summary>
		/// Holds the event names passed to SendEvent. Changing a value changes the event that a
		/// node's state machine receives.
		/// </summary>
		public static class States
		{
			/// <summary>
			/// Shared by the default background, the twelve numbered backgrounds and the sound
			/// node.
			/// </summary>
			public const string Off = "off";
			public const string On = "on";
			/// <summary>
			/// Cover constants follow the same order as the cover fields, not numeric order. Each
			/// name only pairs with the cover node of the same number.
			/// </summary>
			public const string Cover12Default = "cover12Default";
			public const string Cover12Uncover = "cover12Uncover";
			public const string Cover12Hide = "cover12Hide";
			public const string Cover11Default = "cover11Default";
			public const string Cover11Uncover = "cover11Uncover";
			public const string Cover11Hide = "cover11Hide";
			public const string Cover10Default = "cover10Default";
			public const string Cover10Uncover = "cover10Uncover";
			public const string Cover10Hide = "cover10Hide";
			public const string Cover9Default = "cover9Default";
			public const string Cover9Uncover = "cover9Uncover";
			public const string Cover9Hide = "cover9Hide";
			public const string Cover8Default = "cover8Default";
			public const string Cover8Uncover = "cover8Uncover";
			public const string Cover8Hide = "cover8Hide";
			public const string Cover5Default = "cover5Default";
			public const string Cover5Uncover = "cover5Uncover";
			public const string Cover5Hide = "cover5Hide";
			public const string Cover6Default = "cover6Default";
			public const string Cover6Uncover = "cover6Uncover";
			public const string Cover6Hide = "cover6Hide";
			public const string Cover7Default = "cover7Default";
			public const string Cover7Uncover = "cover7Uncover";
			public const string Cover7Hide = "cover7Hide";
			public const string Cover3Default = "cover3Default";
			public const string Cover3Uncover = "cover3Uncover";
			public const string Cover3Hide = "cover3Hide";
			public const string Cover1Default = "cover1Default";
			public const string Cover1Uncover = "cover1Uncover";
			public const string Cover1Hide = "cover1Hide";
			public const string Cover2Default = "cover2Default";
			public const string Cover2Uncover = "cover2Uncover";
			public const string Cover2Hide = "cover2Hide";
			public const string Cover4Default = "cover4Default";
			public const string Cover4Uncover = "cover4Uncover";
			public const string Cover4Hide = "cover4Hide";
			/// <summary>
			/// Used only by the character node methods.
			/// </summary>
			public const string CharIdle = "charIdle";
			public const string CharAction = "charAction";
			/// <summary>
			/// Used only by the sound node methods, with the same strings as the container ids
			/// looked up under that node.
			/// </summary>
			public const string ItemReveal = "itemReveal";
			public const string BgChange = "bgChange";
		}

		#endregion
	}
}
