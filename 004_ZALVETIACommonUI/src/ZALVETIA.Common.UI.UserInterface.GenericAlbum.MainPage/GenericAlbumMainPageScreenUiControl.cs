/*
 * Binds the generic album's main screen to its scene object. InitializeComponents looks up the
 * page, top panel, sound and loot-lift nodes by id, and OnInitialize then wraps the loot-lift
 * nodes in an ExtraSetLootLiftStatesControl. The remaining methods work by sending fixed event
 * names to the scene's state machines, or by raising NavigatedBack for back navigation.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using System;


namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.MainPage
{
    [SceneResource("GenericAlbum/Album/sceneMain.object")]
    public class GenericAlbumMainPageScreenUiControl : AlbumMainScreenUiControlBase
    {
        /// <summary>
        /// Event names that the scene's state machines accept. The methods below send the same
        /// strings as literals, so a rename here must be matched there too.
        /// </summary>
        public static class States
        {
            public const string PlaceholderOff = "placeholderOff";

            public const string PlaceholderOn = "placeholderOn";

            public const string SoundPlay = "sound_play";

            public const string SoundStop = "sound_stop";
        }
        
        protected ContainerNode _pageHolder;

        protected ControlNode _lootLiftStates;

        protected ContainerNode _topHolder;

        protected ControlNode _mainSound;

        protected ContainerNode _lootLiftPlaceholder;

        public override ContainerNode TopPanelHolder => _topHolder;

        public override ContainerNode PageHolder => _pageHolder;

        /// <summary>
        /// Raised by OnNavigateBack; subscribers decide what going back actually does.
        /// </summary>
        public event Action NavigatedBack;

        public ExtraSetLootLiftStatesControl LootLiftStatesControl { get; private set; }
        
        public GenericAlbumMainPageScreenUiControl(ContainerNode node) : base(node)
        {
            
        }

        /// <summary>
        /// Builds the loot-lift wrapper from fields that InitializeComponents assigns, so both
        /// nodes must already be resolved when this runs.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            LootLiftStatesControl = new ExtraSetLootLiftStatesControl(_lootLiftPlaceholder, _lootLiftStates);
        }

        /// <summary>
        /// Raises NavigatedBack and reports the back request as handled, even when nobody is
        /// subscribed.
        /// </summary>
        public override bool OnNavigateBack()
        {
            NavigatedBack?.Invoke();
            return true;
        }
        
        /// <summary>
        /// Music is driven entirely by the mainSound node's state machine rather than by a direct
        /// audio call.
        /// </summary>
        public override void PlayMusic()
        {
            MainSound_SoundPlay();
        }

        public override void StopMusic()
        {
            MainSound_SoundStop();
        }
        
        public void LootLiftStates_PlaceholderOff()
        {
            _lootLiftStates.StateMachine.SendEvent("placeholderOff");
        }

        public void LootLiftStates_PlaceholderOn()
        {
            _lootLiftStates.StateMachine.SendEvent("placeholderOn");
        }

        public void MainSound_SoundPlay()
        {
            _mainSound.StateMachine.SendEvent("sound_play");
        }

        public void MainSound_SoundStop()
        {
            _mainSound.StateMachine.SendEvent("sound_stop");
        }

        protected override void InitializeComponents()
        {
            _pageHolder = _sceneObject.FindById<ContainerNode>("pageHolder");
            _lootLiftStates = _sceneObject.FindById<ControlNode>("lootLiftStates");
            _topHolder = _sceneObject.FindById<ContainerNode>("topHolder");
            _mainSound = _sceneObject.FindById<ControlNode>("mainSound");
            // Searched inside lootLiftStates rather than the whole scene, so that node has to be
            // resolved on the line above first.
            _lootLiftPlaceholder = _lootLiftStates.FindById<ContainerNode>("lootLiftPlaceholder");
            // Base lookups run only after this screen's own fields are set.
            base.InitializeComponents();
        }
    }
    
    /// <summary>
    /// Thin wrapper that exposes the loot-lift placeholder container and toggles it through the
    /// holder node's state machine with the placeholderOn and placeholderOff events.
    /// </summary>
    public class ExtraSetLootLiftStatesControl
    {
        private readonly ControlNode _holderStates;
        public ContainerNode ButtonHolder { get; private set; }
        
        public ExtraSetLootLiftStatesControl(ContainerNode buttonHolder, ControlNode holderStates)
        {
            ButtonHolder = buttonHolder;
            _holderStates = holderStates;
        }

        public void Hide()
        {
            _holderStates.PostStateMachineEvent("placeholderOff");
        }
        
        public void Show()
        {
            _holderStates.PostStateMachineEvent("placeholderOn");
        }
    }
}
