/*
 * Builds one reel engine per engine index from that index's render objects, icon model, reel
 * config and icon enumerator in the environment. For every engine except the first, it first reads
 * the wild-reel count from the start-game response and enables that many wild reels on the
 * engine's Slot119IconEnumerator.
 */
using TelmeRia.Slot.SlotCommon;

using Slots.Common.API.Model.Machine;

using Monosyne;
using Monosyne.Assets;
using Monosyne.Content;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using ReelsEngine;

using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot119
{
    class Slot119ReelEngineComponent : MultiEngineReelEngineComponent
    {
        public Slot119ReelEngineComponent() : base(false)
        {
        }

		protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
		{
            // Engine 0 never gets wild reels. The count is read from the same response for each
            // other engine, so they all get the same value.
            if (index != 0)
            {
                var response =  environment.ResponseWrapper.REStartGameResponse.SpinResponse;
                var wildReelCount = Slot119Helper.GetWildReelsCount(response);
				(environment.MultIconEnumerators[index] as Slot119IconEnumerator).EnableWildReels(wildReelCount);
            }
				
            return new ReelEngine(environment.Game,
								  environment.MultiIconRenderObjects[index],
								  environment.MultiAnimIconRenderObjects[index],
								  environment.MultiIconModels[index],
								  environment.MultiReelsConfigs[index],
								  environment.MultIconEnumerators[index],
								  true).
                    Initialize();
        }
    }
}
