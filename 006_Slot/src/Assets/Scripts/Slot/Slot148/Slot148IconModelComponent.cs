/*
 * Makes the slot use Slot148IconModel by overriding the icon model factory. It passes the icon and
 * sound scenes, the super symbols, the stored random-wild animation parameters and the resource
 * convention's animation name.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot148.RandomWild;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot148
{
	internal class Slot148IconModelComponent : SymbolIconModelComponent
	{
		private readonly IRandomWildAnimationParameters _parameters;

		public Slot148IconModelComponent(IRandomWildAnimationParameters parameters, ISlotSceneProvider sceneProvider)
			: base(sceneProvider)
		{
			_parameters = parameters;
		}

		protected override IIconModel IconModel(IIconNameConvention nameConvention)
		{
			return new Slot148IconModel(_icons, _sceneProvider.SoundScene, nameConvention, _slotParams.SuperSymbols, _parameters, _slotParams.ResourceConvention.AnimationName);
		}
	}
}
