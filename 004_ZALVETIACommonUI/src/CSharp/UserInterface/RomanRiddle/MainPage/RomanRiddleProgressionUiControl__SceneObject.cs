/*
 * Holds the scene nodes this control drives and fills them by id when InitializeComponents runs.
 * Threads and evidence nodes are found from the scene root. Each evidence node's Holder and States
 * children, and string1to12, are found inside a parent found earlier. The event methods read these
 * fields when called, so they work only after this lookup.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.MainPage
{
	public partial class RomanRiddleProgressionUiControl
	{
		/// <summary>
		/// Named by the two point indices it joins. The progression table uses the same pair as
		/// point index and map key, so _thread0to1 is point 0, key 1.
		/// </summary>
		protected ControlNode _thread0to1;

		protected ControlNode _thread0to2;

		protected ControlNode _thread1to2;

		protected ControlNode _thread2to3;

		protected ControlNode _thread1to3;

		protected ControlNode _thread3to4;

		protected ControlNode _thread4to5;

		protected ControlNode _thread5to6;

		protected ControlNode _thread4to6;

		protected ControlNode _thread6to7;

		protected ControlNode _thread5to7;

		protected ControlNode _thread7to8;

		protected ControlNode _thread8to9;

		protected ControlNode _thread6to9;

		protected ControlNode _thread9to10;

		protected ControlNode _thread6to10;

		protected ControlNode _thread10to11;

		/// <summary>
		/// Parent of _string1to12, which is searched for inside this node rather than in the whole
		/// scene.
		/// </summary>
		protected ControlNode _thread1to11;

		protected ControlNode _evidence0;

		protected ControlNode _evidence1;

		protected ControlNode _evidence2;

		protected ControlNode _evidence3;

		protected ControlNode _evidence4;

		protected ControlNode _evidence5;

		protected ControlNode _evidence6;

		protected ControlNode _evidence7;

		protected ControlNode _evidence8;

		protected ControlNode _evidence9;

		protected ControlNode _evidence10;

		protected ControlNode _evidence11;

		protected ContainerNode _string1to12;

		/// <summary>
		/// Every Holder is found by the same id "Holder", so only the parent evidence node tells
		/// the twelve apart.
		/// </summary>
		protected RenderStatesNode _evidence0Holder;

		protected RenderStatesNode _evidence1Holder;

		protected RenderStatesNode _evidence2Holder;

		protected RenderStatesNode _evidence3Holder;

		protected RenderStatesNode _evidence4Holder;

		protected RenderStatesNode _evidence5Holder;

		protected RenderStatesNode _evidence6Holder;

		protected RenderStatesNode _evidence7Holder;

		protected RenderStatesNode _evidence8Holder;

		protected RenderStatesNode _evidence9Holder;

		protected RenderStatesNode _evidence10Holder;

		protected RenderStatesNode _evidence11Holder;

		/// <summary>
		/// Receives the hidden and found events, while the parent _evidence0 receives off and on.
		/// </summary>
		protected ControlNode _evidence0States;

		protected ControlNode _evidence1States;

		protected ControlNode _evidence2States;

		protected ControlNode _evidence3States;

		protected ControlNode _evidence4States;

		protected ControlNode _evidence5States;

		protected ControlNode _evidence6States;

		protected ControlNode _evidence7States;

		protected ControlNode _evidence8States;

		protected ControlNode _evidence9States;

		protected ControlNode _evidence10States;

		protected ControlNode _evidence11States;

		/// <summary>
		/// Root-level lookups come first because the child lookups below search inside their
		/// results. Moving a child lookup above its parent would call FindById on a null field.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Each id is the field name without the underscore, so renaming a scene node means
			// renaming it here too.
			_thread0to1 = _sceneObject.FindById<ControlNode>("thread0to1");
			_thread0to2 = _sceneObject.FindById<ControlNode>("thread0to2");
			_thread1to2 = _sceneObject.FindById<ControlNode>("thread1to2");
			_thread2to3 = _sceneObject.FindById<ControlNode>("thread2to3");
			_thread1to3 = _sceneObject.FindById<ControlNode>("thread1to3");
			_thread3to4 = _sceneObject.FindById<ControlNode>("thread3to4");
			_thread4to5 = _sceneObject.FindById<ControlNode>("thread4to5");
			_thread5to6 = _sceneObject.FindById<ControlNode>("thread5to6");
			_thread4to6 = _sceneObject.FindById<ControlNode>("thread4to6");
			_thread6to7 = _sceneObject.FindById<ControlNode>("thread6to7");
			_thread5to7 = _sceneObject.FindById<ControlNode>("thread5to7");
			_thread7to8 = _sceneObject.FindById<ControlNode>("thread7to8");
			_thread8to9 = _sceneObject.FindById<ControlNode>("thread8to9");
			_thread6to9 = _sceneObject.FindById<ControlNode>("thread6to9");
			_thread9to10 = _sceneObject.FindById<ControlNode>("thread9to10");
			_thread6to10 = _sceneObject.FindById<ControlNode>("thread6to10");
			_thread10to11 = _sceneObject.FindById<ControlNode>("thread10to11");
			_thread1to11 = _sceneObject.FindById<ControlNode>("thread1to11");
			_evidence0 = _sceneObject.FindById<ControlNode>("evidence0");
			_evidence1 = _sceneObject.FindById<ControlNode>("evidence1");
			_evidence2 = _sceneObject.FindById<ControlNode>("evidence2");
			_evidence3 = _sceneObject.FindById<ControlNode>("evidence3");
			_evidence4 = _sceneObject.FindById<ControlNode>("evidence4");
			_evidence5 = _sceneObject.FindById<ControlNode>("evidence5");
			_evidence6 = _sceneObject.FindById<ControlNode>("evidence6");
			_evidence7 = _sceneObject.FindById<ControlNode>("evidence7");
			_evidence8 = _sceneObject.FindById<ControlNode>("evidence8");
			_evidence9 = _sceneObject.FindById<ControlNode>("evidence9");
			_evidence10 = _sceneObject.FindById<ControlNode>("evidence10");
			_evidence11 = _sceneObject.FindById<ControlNode>("evidence11");
			// Scoped to the _thread1to11 node instead of _sceneObject.
			_string1to12 = _thread1to11.FindById<ContainerNode>("string1to12");
			// All twelve Holder lookups share one id, so each must run on its own evidence node to
			// get a distinct result.
			_evidence0Holder = _evidence0.FindById<RenderStatesNode>("Holder");
			_evidence1Holder = _evidence1.FindById<RenderStatesNode>("Holder");
			_evidence2Holder = _evidence2.FindById<RenderStatesNode>("Holder");
			_evidence3Holder = _evidence3.FindById<RenderStatesNode>("Holder");
			_evidence4Holder = _evidence4.FindById<RenderStatesNode>("Holder");
			_evidence5Holder = _evidence5.FindById<RenderStatesNode>("Holder");
			_evidence6Holder = _evidence6.FindById<RenderStatesNode>("Holder");
			_evidence7Holder = _evidence7.FindById<RenderStatesNode>("Holder");
			_evidence8Holder = _evidence8.FindById<RenderStatesNode>("Holder");
			_evidence9Holder = _evidence9.FindById<RenderStatesNode>("Holder");
			_evidence10Holder = _evidence10.FindById<RenderStatesNode>("Holder");
			_evidence11Holder = _evidence11.FindById<RenderStatesNode>("Holder");
			// Feeds the matching States_Found and States_Hidden methods, which send their events
			// here rather than to the evidence node.
			_evidence0States = _evidence0.FindById<ControlNode>("States");
			_evidence1States = _evidence1.FindById<ControlNode>("States");
			_evidence2States = _evidence2.FindById<ControlNode>("States");
			_evidence3States = _evidence3.FindById<ControlNode>("States");
			_evidence4States = _evidence4.FindById<ControlNode>("States");
			_evidence5States = _evidence5.FindById<ControlNode>("States");
			_evidence6States = _evidence6.FindById<ControlNode>("States");
			_evidence7States = _evidence7.FindById<ControlNode>("States");
			_evidence8States = _evidence8.FindById<ControlNode>("States");
			_evidence9States = _evidence9.FindById<ControlNode>("States");
			_evidence10States = _evidence10.FindById<ControlNode>("States");
			_evidence11States = _evidence11.FindById<ControlNode>("States");
			// The base call comes after every field is set, so anything it does with these fields
			// finds them filled.
			base.InitializeComponents();
		}
	}
}
