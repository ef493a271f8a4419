/*
 * Gives C# code a managed peer of Volley's Java JsonRequest class. The static _members resolves
 * the Java class by name, and the overridden properties report that class and this managed type to
 * the Java.Lang.Object base. DeliverResponse passes its argument through JNI to the Java
 * deliverResponse method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley.Toolbox {

	// Binding of com.android.volley.toolbox.JsonRequest: the Java class does the work; with no Java VM here its calls return defaults.
	[global::Android.Runtime.Register ("com/android/volley/toolbox/JsonRequest", DoNotGenerateAcw=true)]
	public abstract partial class JsonRequest : global::Volley.Request {

		/// <summary>
		/// Built once for the type from the JNI class name and shared by every instance; both
		/// Threshold properties and DeliverResponse read it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/JsonRequest", typeof (JsonRequest));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer says whether this peer takes over that
		/// JNI reference.
		/// </summary>
		protected JsonRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("deliverResponse", "(Ljava/lang/Object;)V", "")]
		protected override unsafe void DeliverResponse (global::Java.Lang.Object response)
		{
			const string __id = "deliverResponse.(Ljava/lang/Object;)V";
			// One JNI argument slot on the stack; a null response becomes a null Java reference
			// (IntPtr.Zero) instead of a dereference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (response == null ? IntPtr.Zero : response.Handle);
			// Virtual dispatch, so a Java subclass's override of deliverResponse is the one that
			// runs.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
