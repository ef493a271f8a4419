/*
 * Plays the scene's welcome sound when the slot starts, but only during regular spins. Load
 * subscribes to the graphics game's SlotStarted event, so Load must run before the slot starts or
 * the sound is never triggered. On each start, the handler looks up the "IsRegularSpins"
 * condition, returns early if it is not met, and otherwise finds the sound node by id in the game
 * scene and plays it if one is found.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Shared.Slot.SoundsComponents
{
    internal class ConditionalWelcomeSoundComponent : SlotComponent
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IConditionProvider _conditionProvider;
        private readonly string _soundName;

        private ISlotGame _graphicsSlotGame;
        private SoundPlayerNode _welcomeSound;
        private ICondition _regularSpinCondition;

        /// <summary>
        /// The node id defaults to "welcome_sound", and the lookup in OnSlotStarted uses this id.
        /// </summary>
        public ConditionalWelcomeSoundComponent(IConditionProvider conditionProvider,
            ISlotSceneProvider sceneProvider, string soundName = "welcome_sound")
        {
            _soundName = soundName;
            _sceneProvider = sceneProvider;
            _conditionProvider = conditionProvider;        
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _graphicsSlotGame = context.GraphicsSlotGame;
            _graphicsSlotGame.SlotStarted += OnSlotStarted;
        }

        public void OnSlotStarted()
        {
            // The condition is fetched again on every start rather than cached at construction.
            _regularSpinCondition =
                _conditionProvider.GetCondition<ICondition>("IsRegularSpins");
            if (!_regularSpinCondition.IsSatisfied())
            {
                return;
            }

            // The scene is cast to AbstractNode to search it by id. ExtractSound may yield null,
            // and the null-conditional call below then skips playback.
            _welcomeSound = ((AbstractNode) _sceneProvider.GameScene).FindById<AbstractNode>(_soundName)
                .ExtractSound();
            _welcomeSound?.Player.Play();         
        }
    }
}
