/*
 * Exposes the Java class com/android/volley/toolbox/BasicNetwork to C# as a managed peer. Each
 * constructor has the JNI layer create the Java object and binds its handle to this instance. Each
 * method, property or field access is forwarded through the shared _members table, keyed by JNI
 * name and signature. Calls also run from Java into C#: when Java invokes logError or
 * performRequest, the handler delegates wrap the raw JNI handles as managed objects and call the
 * virtual C# method. Local references made for arguments are deleted in finally blocks, and
 * GC.KeepAlive keeps managed arguments reachable until the Java call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Volley.Toolbox {

	[global::Android.Runtime.Register ("com/android/volley/toolbox/BasicNetwork", DoNotGenerateAcw=true)]
	public class BasicNetwork : global::Java.Lang.Object, global::Volley.INetwork {
		/// <summary>
		/// Single lookup table for this Java class; every member below finds its JNI method or
		/// field ID here by a string key joining the Java name and its signature, so each key must
		/// match the Java declaration exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/BasicNetwork", typeof (BasicNetwork));

		/// <summary>
		/// JNI handle of the Java class itself, taken from _members; ThresholdClass returns the
		/// same handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base Java.Lang.Object machinery at this class's member table rather than the
		/// base class's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this binding represents to the base runtime, alongside
		/// ThresholdType below.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type registered in _members, which the runtime compares with the instance's
		/// actual type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object in a managed peer; transfer decides whether this peer
		/// takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected BasicNetwork (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for the Java-to-managed logError callback, built on first request and reused
		/// afterwards.
		/// </summary>
		static Delegate cb_logError_Ljava_lang_String_Ljava_lang_String_J;
#pragma warning disable 0169
		/// <summary>
		/// Looked up by the name given in LogError's Register attribute when the runtime needs the
		/// native callback for logError.
		/// </summary>
		static Delegate GetLogError_Ljava_lang_String_Ljava_lang_String_JHandler ()
		{
			if (cb_logError_Ljava_lang_String_Ljava_lang_String_J == null)
				cb_logError_Ljava_lang_String_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_V) n_LogError_Ljava_lang_String_Ljava_lang_String_J);
			return cb_logError_Ljava_lang_String_Ljava_lang_String_J;
		}

		/// <summary>
		/// Java-side entry point: it finds the managed peer for native__this and reads both Java
		/// strings with DoNotTransfer, since those local references belong to the calling frame,
		/// then calls the virtual LogError so an override runs.
		/// </summary>
		static void n_LogError_Ljava_lang_String_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_what, IntPtr native_url, long start)
		{
			global::Volley.Toolbox.BasicNetwork __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.BasicNetwork> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string what = JNIEnv.GetString (native_what, JniHandleOwnership.DoNotTransfer);
			string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
			__this.LogError (what, url, start);
		}
#pragma warning restore 0169

		[Register ("logError", "(Ljava/lang/String;Ljava/lang/String;J)V", "GetLogError_Ljava_lang_String_Ljava_lang_String_JHandler")]
		protected virtual unsafe void LogError (string what, string url, long start)
		{
			// Converts what and url to new Java strings and packs them, with start, into a
			// three-slot stack array in the Java parameter order (String, String, long). The
			// finally block deletes both string references even if the call throws, so repeated
			// calls do not pile up local references.
			const string __id = "logError.(Ljava/lang/String;Ljava/lang/String;J)V";
			IntPtr native_what = JNIEnv.NewString (what);
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_what);
				__args [1] = new JniArgumentValue (native_url);
				__args [2] = new JniArgumentValue (start);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_what);
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		/// <summary>
		/// Reads the Java static boolean DEBUG on every access; nothing is cached on the managed
		/// side.
		/// </summary>
		[Register ("DEBUG")]
		protected static bool Debug {
			get {
				const string __id = "DEBUG.Z";
				return _members.StaticFields.GetBooleanValue (__id);
			}
		}

		[Register ("mHttpStack")]
		[Obsolete ("deprecated")]
		protected global::Volley.Toolbox.IHttpStack MHttpStack {
			// Reads the Java field and wraps the returned local reference; TransferLocalRef lets
			// the wrapper own and release it.
			get {
				const string __id = "mHttpStack.Lcom/android/volley/toolbox/HttpStack;";
				return global::Java.Lang.Object.GetObject<global::Volley.Toolbox.IHttpStack>(_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Makes a temporary local reference for value, stores it in the Java field, and
			// deletes only that temporary; the field itself keeps holding the object on the Java
			// side.
			set {
				const string __id = "mHttpStack.Lcom/android/volley/toolbox/HttpStack;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same read and write pattern as MHttpStack, applied to the mPool field of type
		/// ByteArrayPool.
		/// </summary>
		[Register ("mPool")]
		protected global::Volley.Toolbox.ByteArrayPool MPool {
			get {
				const string __id = "mPool.Lcom/android/volley/toolbox/ByteArrayPool;";
				return global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ByteArrayPool>(_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mPool.Lcom/android/volley/toolbox/ByteArrayPool;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register (".ctor", "(Lcom/android/volley/toolbox/BaseHttpStack;)V", "")]
		public unsafe BasicNetwork (global::Volley.Toolbox.BaseHttpStack httpStack) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this peer, so no second
			// one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (httpStack == null ? IntPtr.Zero : ((global::Java.Lang.Object) httpStack).Handle);
				// Creation runs in two steps. StartCreateInstance allocates the Java object for
				// GetType(), which may be a managed subclass, and SetHandle binds it to this peer.
				// FinishCreateInstance then runs the Java constructor with the same arguments. A
				// null httpStack is passed as a null Java reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/toolbox/BaseHttpStack;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/toolbox/BaseHttpStack;)V", this, __args);
			} finally {
				// httpStack crossed only as a raw handle, so it is kept reachable until the Java
				// constructor has returned.
				GC.KeepAlive (httpStack);
			}
		}

		/// <summary>
		/// Same two-step creation with an added pool argument; each of the two arguments may be
		/// null and is then passed as a null Java reference.
		/// </summary>
		[Register (".ctor", "(Lcom/android/volley/toolbox/BaseHttpStack;Lcom/android/volley/toolbox/ByteArrayPool;)V", "")]
		public unsafe BasicNetwork (global::Volley.Toolbox.BaseHttpStack httpStack, global::Volley.Toolbox.ByteArrayPool pool) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (httpStack == null ? IntPtr.Zero : ((global::Java.Lang.Object) httpStack).Handle);
				__args [1] = new JniArgumentValue (pool == null ? IntPtr.Zero : ((global::Java.Lang.Object) pool).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/toolbox/BaseHttpStack;Lcom/android/volley/toolbox/ByteArrayPool;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/toolbox/BaseHttpStack;Lcom/android/volley/toolbox/ByteArrayPool;)V", this, __args);
			} finally {
				GC.KeepAlive (httpStack);
				GC.KeepAlive (pool);
			}
		}

		/// <summary>
		/// Overload for the HttpStack interface, marked deprecated. Its signature string selects
		/// the Java constructor taking that interface, and the cast to Java.Lang.Object throws
		/// unless the argument is a Java-backed object.
		/// </summary>
		[Register (".ctor", "(Lcom/android/volley/toolbox/HttpStack;)V", "")]
		[Obsolete ("deprecated")]
		public unsafe BasicNetwork (global::Volley.Toolbox.IHttpStack httpStack) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (httpStack == null ? IntPtr.Zero : ((global::Java.Lang.Object) httpStack).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/toolbox/HttpStack;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/toolbox/HttpStack;)V", this, __args);
			} finally {
				GC.KeepAlive (httpStack);
			}
		}

		/// <summary>
		/// Interface-typed counterpart of the (BaseHttpStack, ByteArrayPool) constructor, with the
		/// same null handling and KeepAlive for both arguments.
		/// </summary>
		[Register (".ctor", "(Lcom/android/volley/toolbox/HttpStack;Lcom/android/volley/toolbox/ByteArrayPool;)V", "")]
		[Obsolete ("deprecated")]
		public unsafe BasicNetwork (global::Volley.Toolbox.IHttpStack httpStack, global::Volley.Toolbox.ByteArrayPool pool) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (httpStack == null ? IntPtr.Zero : ((global::Java.Lang.Object) httpStack).Handle);
				__args [1] = new JniArgumentValue (pool == null ? IntPtr.Zero : ((global::Java.Lang.Object) pool).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/toolbox/HttpStack;Lcom/android/volley/toolbox/ByteArrayPool;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/toolbox/HttpStack;Lcom/android/volley/toolbox/ByteArrayPool;)V", this, __args);
			} finally {
				GC.KeepAlive (httpStack);
				GC.KeepAlive (pool);
			}
		}

		[Register ("convertHeaders", "([Lcom/android/volley/Header;)Ljava/util/Map;", "")]
		[Obsolete ("deprecated")]
		protected static unsafe global::System.Collections.Generic.IDictionary<string, string> ConvertHeaders (global::Volley.Header[] headers)
		{
			const string __id = "convertHeaders.([Lcom/android/volley/Header;)Ljava/util/Map;";
			// Copies headers into a new Java array for the static convertHeaders call. The
			// returned Map is wrapped as a JavaDictionary that takes over its local reference.
			IntPtr native_headers = JNIEnv.NewArray (headers);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_headers);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies the Java array back into headers, so element changes made on the Java
				// side reach the managed array. The copy and the delete are both skipped when
				// headers is null.
				if (headers != null) {
					JNIEnv.CopyArray (native_headers, headers);
					JNIEnv.DeleteLocalRef (native_headers);
				}
				GC.KeepAlive (headers);
			}
		}

		[Register ("performRequest", "(Lcom/android/volley/Request;)Lcom/android/volley/NetworkResponse;", "GetPerformRequest_Lcom_android_volley_Request_Handler")]
		public virtual unsafe global::Volley.NetworkResponse PerformRequest (global::Volley.Request request)
		{
			// Passes the request's handle, or a null reference when request is null, to Java
			// performRequest. The returned NetworkResponse is wrapped with TransferLocalRef, so
			// the wrapper owns that reference.
			const string __id = "performRequest.(Lcom/android/volley/Request;)Lcom/android/volley/NetworkResponse;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Volley.NetworkResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// request crossed only as a raw handle, so it is kept reachable until the Java
				// call returns.
				GC.KeepAlive (request);
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed performRequest callback, built once and reused.
		/// </summary>
		static Delegate cb_performRequest_Lcom_android_volley_Request_;
#pragma warning disable 0169
		static Delegate GetPerformRequest_Lcom_android_volley_Request_Handler ()
		{
			if (cb_performRequest_Lcom_android_volley_Request_ == null)
				cb_performRequest_Lcom_android_volley_Request_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PerformRequest_Lcom_android_volley_Request_);
			return cb_performRequest_Lcom_android_volley_Request_;
		}

		/// <summary>
		/// Java-side entry point: it wraps both incoming handles without taking ownership, calls
		/// the virtual PerformRequest, and returns a fresh local reference to the result for Java
		/// to own.
		/// </summary>
		static IntPtr n_PerformRequest_Lcom_android_volley_Request_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request)
		{
			global::Volley.Toolbox.BasicNetwork __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.BasicNetwork> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Volley.Request request = global::Java.Lang.Object.GetObject<global::Volley.Request> (native_request, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PerformRequest (request));
			return __ret;
		}
#pragma warning restore 0169
	}
}
