/*
 * Lets C# call a Java object of the abstract class com/android/volley/Request when only its raw
 * JNI handle is held. The invoker wraps that handle and shares one static member table. Each
 * abstract method is forwarded through JNI: arguments become handles, and results come back as
 * managed wrappers.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using Java.Interop;

using Android.Locations;
using Android.Runtime;
using Java.IO;
using Java.Lang;
using Org.Json;

namespace Volley {
	[global::Android.Runtime.RegisterAttribute ("com/android/volley/Request", DoNotGenerateAcw=true)]
	internal class RequestInvoker : global::Volley.Request {
		/// <summary>
		/// One table, keyed by the Java class name, serves every instance, and both method calls
		/// look up their Java methods through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Request", typeof (RequestInvoker));

		/// <summary>
		/// The transfer value tells the base class whether this wrapper takes ownership of the
		/// given reference.
		/// </summary>
		public RequestInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override JniPeerMembers JniPeerMembers {
			get {return _members;}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get {return _members.ManagedPeerType;}
		}
#pragma warning disable 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='Request']/method[@name='deliverResponse' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("deliverResponse", "(Ljava/lang/Object;)V", "GetDeliverResponse_Ljava_lang_Object_Handler")]
		protected override unsafe void DeliverResponse (global::Java.Lang.Object p0)
		{
			// A fresh local reference is made for the argument, and the finally block deletes it
			// even if the call throws, so repeated calls do not pile up local references.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// An abstract invoke dispatches to whatever override the Java object's own class
				// supplies.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("deliverResponse.(Ljava/lang/Object;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p0 reachable until Java has finished using its handle.
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning restore 0169
#pragma warning disable 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='Request']/method[@name='parseNetworkResponse' and count(parameter)=1 and parameter[1][@type='com.android.volley.NetworkResponse']]"
		[global::Android.Runtime.Register ("parseNetworkResponse", "(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", "GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler")]
		protected override unsafe global::Volley.Response ParseNetworkResponse (global::Volley.NetworkResponse p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null response is passed as IntPtr.Zero, which Java sees as null. The existing
				// handle is used directly, so there is no local reference to free.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("parseNetworkResponse.(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", this, __args);
				// TransferLocalRef hands the returned local reference to the new wrapper, which
				// then owns and releases it.
				return global::Java.Lang.Object.GetObject<global::Volley.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

#pragma warning restore 0169
	}
}
