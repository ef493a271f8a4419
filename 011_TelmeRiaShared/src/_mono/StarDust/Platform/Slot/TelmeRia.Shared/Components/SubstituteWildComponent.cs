/*
 * Clears substitute wild icons once each spin request finishes. ProcessEnvironment caches the reel
 * entity engine and icon model, and Load caches the reels game and response wrapper. Subscribe
 * hooks EndMakeRequest only when a reels game was loaded. The handler needs ProcessEnvironment to
 * have set the engine.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Entities;
using ReelsEngine;

namespace TelmeRia.Slot.Components
{
    internal class SubstituteWildComponent : EnvironmentComponent
    {
        protected BaseReelsGame _reelsGame;
        protected Engine _engine;
        protected IIconModel _iconModel;
        protected ResponseWrapper _responseWrapper;

        public override void ProcessEnvironment()
        {
            _engine = MachineEnvironment.ReelEngine.EntitiesEngine;
            _iconModel = MachineEnvironment.IconModel;
        }

        public override void Load(LoadContext context)
        {
            _reelsGame = context.ReelsGame;
            _responseWrapper = context.ResponseWrapper;
        }

        public override void Subscribe()
        {
            // With no loaded reels game no handler is added, and Unsubscribe likewise removes
            // nothing.
            if (_reelsGame != null)
            {
                _reelsGame.EndMakeRequest += RemoveSubstitutedIcons;
            }
        }

        protected void RemoveSubstitutedIcons()
        {
            // Removes every entity that matches the substitute marker filter, whichever reel it
            // sits on.
            _engine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }

        public override void Unsubscribe()
        {
            if (_reelsGame != null)
            {
                _reelsGame.EndMakeRequest -= RemoveSubstitutedIcons;
            }
        }
    }
}
