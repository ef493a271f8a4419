/*
 * Base component that hands the machine's icon enumerator its initial and spun reels, read by
 * default from the start-game response. Load must run before ProcessEnvironment, which stores the
 * enumerator and then calls PrepareEnumerator. Subclasses supply other reels by overriding the two
 * reel properties or PrepareEnumerator.
 */
using System.Collections.Generic;
using TelmeRia.Slot.EnvironmentComponents;
using ReelsEngine;

namespace TelmeRia.Slot.SlotCommon
{
	public class IconEnumeratorComponent : EnvironmentComponent
	{
		protected ResponseWrapper _responseWrapper = null!;
		protected IIconEnumerator _iconEnumerator = null!;
		
		protected virtual List<List<int>> GetInitialReels => _responseWrapper.REStartGameResponse.InitialReels;

		protected virtual List<List<int>> GetSpinedReels => _responseWrapper.REStartGameResponse.SpinedReels;

		public override void Load(LoadContext context)
		{
			_responseWrapper = context.ResponseWrapper;
		}

		public override void ProcessEnvironment()
		{
			_iconEnumerator = MachineEnvironment.IconEnumerator;
			PrepareEnumerator();
		}
		
		protected virtual void PrepareEnumerator()
		{
			_iconEnumerator.SetInitialReels(GetInitialReels);
			_iconEnumerator.SetSpinedReels(GetSpinedReels);
		}
	}
}
