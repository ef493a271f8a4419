/*
 * Wraps the Java class com/android/volley/toolbox/ClearCacheRequest as a subclass of the managed
 * Request binding. The constructor creates the Java object from a cache and a Runnable callback.
 * DeliverResponse and ParseNetworkResponse forward to the Java methods of the same names. The two
 * n_ handlers carry calls the other way, from Java into overriding C# methods, turning raw JNI
 * handles into managed wrappers on entry and the result into a new local reference on return.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley.Toolbox {

	[global::Android.Runtime.Register ("com/android/volley/toolbox/ClearCacheRequest", DoNotGenerateAcw=true)]
	public class ClearCacheRequest : global::Volley.Request {
		/// <summary>
		/// This class has its own table, separate from the base Request's, so the overrides below
		/// resolve against ClearCacheRequest's Java methods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ClearCacheRequest", typeof (ClearCacheRequest));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether this peer takes ownership of the
		/// JNI reference.
		/// </summary>
		protected ClearCacheRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for the Java-to-managed deliverResponse callback, built on first request and
		/// reused.
		/// </summary>
		static Delegate cb_deliverResponse_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetDeliverResponse_Ljava_lang_Object_Handler ()
		{
			if (cb_deliverResponse_Ljava_lang_Object_ == null)
				cb_deliverResponse_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeliverResponse_Ljava_lang_Object_);
			return cb_deliverResponse_Ljava_lang_Object_;
		}

		/// <summary>
		/// Wraps the incoming response as a plain Java.Lang.Object, matching the Object parameter
		/// in the Java signature. It does not take the caller's reference, and then calls the
		/// virtual DeliverResponse.
		/// </summary>
		static void n_DeliverResponse_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
		{
			global::Volley.Toolbox.ClearCacheRequest __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ClearCacheRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object response = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_response, JniHandleOwnership.DoNotTransfer);
			__this.DeliverResponse (response);
		}

		/// <summary>
		/// Delegate for the Java-to-managed parseNetworkResponse callback, built once and reused.
		/// </summary>
		static Delegate cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_;
		static Delegate GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler ()
		{
			if (cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_ == null)
				cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ParseNetworkResponse_Lcom_android_volley_NetworkResponse_);
			return cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_;
		}

		/// <summary>
		/// Wraps the incoming NetworkResponse without taking ownership, then hands the managed
		/// result back to Java as a new local reference.
		/// </summary>
		static IntPtr n_ParseNetworkResponse_Lcom_android_volley_NetworkResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
		{
			global::Volley.Toolbox.ClearCacheRequest __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ClearCacheRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Volley.NetworkResponse response = global::Java.Lang.Object.GetObject<global::Volley.NetworkResponse> (native_response, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ParseNetworkResponse (response));
			return __ret;
		}
#pragma warning restore 0169

		[Register (".ctor", "(Lcom/android/volley/Cache;Ljava/lang/Runnable;)V", "")]
		public unsafe ClearCacheRequest (global::Volley.ICache cache, global::Java.Lang.IRunnable callback) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// cache and callback are passed by handle, each becoming a null Java reference
				// when null. Both must be Java-backed objects, or the cast to Java.Lang.Object
				// throws.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (cache == null ? IntPtr.Zero : ((global::Java.Lang.Object) cache).Handle);
				__args [1] = new JniArgumentValue (callback == null ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/Cache;Ljava/lang/Runnable;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/Cache;Ljava/lang/Runnable;)V", this, __args);
			} finally {
				// Both arguments crossed only as raw handles, so they are kept reachable until the
				// Java constructor has returned.
				GC.KeepAlive (cache);
				GC.KeepAlive (callback);
			}
		}

		[Register ("deliverResponse", "(Ljava/lang/Object;)V", "GetDeliverResponse_Ljava_lang_Object_Handler")]
		protected override unsafe void DeliverResponse (global::Java.Lang.Object response)
		{
			// response may be any Java object and is passed as its handle, or as a null reference
			// when null.
			const string __id = "deliverResponse.(Ljava/lang/Object;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (response == null ? IntPtr.Zero : ((global::Java.Lang.Object) response).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (response);
			}
		}

		[Register ("parseNetworkResponse", "(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", "GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler")]
		protected override unsafe global::Volley.Response ParseNetworkResponse (global::Volley.NetworkResponse response)
		{
			// Wraps the Java Response returned by parseNetworkResponse and takes over its local
			// reference; KeepAlive holds response while Java uses its handle.
			const string __id = "parseNetworkResponse.(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (response == null ? IntPtr.Zero : ((global::Java.Lang.Object) response).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Volley.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (response);
			}
		}
	}
}
