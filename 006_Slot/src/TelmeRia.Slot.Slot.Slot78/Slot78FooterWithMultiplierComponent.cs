/*
 * Footer component that loads the multiplier sounds and the free-spins panel into the scene, then
 * builds a Slot78FooterWithMultiplier around them. Initialize runs base initialisation first, then
 * hands the game state machine to the footer so it can subscribe to spin events.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot78
{
	public class Slot78FooterWithMultiplierComponent : FooterWithGameStateMachine
	{
		private const int DEFAULT_SOUNDS_COUNT = 4;

		public Slot78FooterWithMultiplierComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
		{
		}

		protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
		{
			// The sound scene is added to the scene before its sounds are extracted.
			AbstractNode scene = context.ResourceFactory.Load<AbstractNode>("slot/sounds.object");
			context.Scene.AddChild(scene);
			List<SoundPlayerNode> list = new List<SoundPlayerNode>();
			// Looks for nodes multiplier_0 to multiplier_3. A missing id is skipped, so later
			// sounds move down an index in the list.
			for (int i = 0; i < 4; i++)
			{
				if (scene.FindById<AbstractNode>($"multiplier_{i}") is AbstractNode scene2)
				{
					list.Add(scene2.ExtractSound());
				}
			}
			MultiplierSoundComponent multiplierSoundComponent = new MultiplierSoundComponent(list);
			ContainerNode containerNode = context.ResourceFactory.Load<AbstractNode>("slot/freespinsPanel.object") as ContainerNode;
			// Draw order 2 is set before the panel is added to the scene.
			containerNode.DrawOrder = 2;
			context.Scene.AddChild(containerNode);
			// The footer is created through the post-construction factory with footerScene, not
			// with a plain constructor call.
			return PostConstructionFactory.Create<Slot78FooterWithMultiplier, ISlotFooter>(() => new Slot78FooterWithMultiplier(base.IsAutoSpinsEnabled, containerNode, multiplierSoundComponent, _eventAggregator, _faceliftFeatureChecker), footerScene);
		}

		public override void Initialize()
		{
			base.Initialize();
			((Slot78FooterWithMultiplier)_footer).Initialize(base.GameStateMachine);
		}
	}
}
