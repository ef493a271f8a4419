/*
 * Exposes the Java class com/android/volley/Request to managed code and lets managed subclasses
 * override its methods. Calls made from C# go through the shared static _members table, which
 * finds each Java method by a "name.(signature)" string and invokes it on this object's Java
 * handle. Along the way it converts strings, maps, byte arrays and object wrappers across the JNI
 * boundary. Calls made from Java into overridden members go the other way: the third argument of
 * each Register attribute names a static Get...Handler method, which lazily builds a delegate
 * around an n_ callback, and that callback finds the managed peer for the incoming handle and runs
 * the C# member. The nested types wrap the Java Method int constants, an invoker for the Method
 * interface, and the Priority enum.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	[Register ("com/android/volley/Request", DoNotGenerateAcw = true)]
	[JavaTypeParameters (new string [] { "T" })]
	public abstract partial class Request : Java.Lang.Object, Java.Lang.IComparable
	{
		// Shared lookup table for the Java Request class. Every property, method and constructor
		// below resolves its Java member through it, so the class name here must match the
		// Register attribute on the class.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Request", typeof (Request));

		// Cached callback delegates, one per overridable Java method. Each stays null until its
		// Get...Handler runs for the first time, and that delegate is then reused for every later
		// call from Java.
		static Delegate cb_getBodyContentType;
		static Delegate cb_getCacheEntry;
		static Delegate cb_getCacheKey;
		static Delegate cb_getErrorListener;
		static Delegate cb_hasHadResponseDelivered;
		static Delegate cb_getHeaders;
		static Delegate cb_isCanceled;
		static Delegate cb_getParams;
		static Delegate cb_getParamsEncoding;
		static Delegate cb_getPostBodyContentType;
		static Delegate cb_getPostParams;
		static Delegate cb_getPostParamsEncoding;
		static Delegate cb_getRetryPolicy;
		static Delegate cb_getTag;
		static Delegate cb_getTrafficStatsTag;
		static Delegate cb_getUrl;
		// The suffix encodes the Java parameter types from the callback's signature; for example,
		// _Ljava_lang_String_ stands for one String argument. This keeps the callback names of
		// different Java methods distinct.
		static Delegate cb_addMarker_Ljava_lang_String_;
		static Delegate cb_cancel;
		static Delegate cb_compareTo_Lcom_android_volley_Request_;
		static Delegate cb_deliverError_Lcom_android_volley_VolleyError_;
		static Delegate cb_deliverResponse_Ljava_lang_Object_;
		static Delegate cb_getBody;
		static Delegate cb_getMethod;
		static Delegate cb_getPostBody;
		static Delegate cb_getPriority;
		static Delegate cb_markDelivered;
		static Delegate cb_parseNetworkError_Lcom_android_volley_VolleyError_;
		static Delegate cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_;
		static Delegate cb_setCacheEntry_Lcom_android_volley_Cache_Entry_;
		static Delegate cb_setRequestQueue_Lcom_android_volley_RequestQueue_;
		static Delegate cb_setRetryPolicy_Lcom_android_volley_RetryPolicy_;
		static Delegate cb_setTag_Ljava_lang_Object_;

		// Java reaches this method through n_DeliverResponse_Ljava_lang_Object_, which wraps the
		// incoming object as a plain Java.Lang.Object. Because the method is abstract, each
		// managed subclass must implement it, and no managed-to-Java call exists for it.
		[Register ("deliverResponse", "(Ljava/lang/Object;)V", "GetDeliverResponse_Ljava_lang_Object_Handler")]
		protected abstract void DeliverResponse (Java.Lang.Object p0);

		// Abstract like DeliverResponse. Java reaches a subclass's implementation through
		// n_ParseNetworkResponse, which turns the returned Response into a new local reference for
		// Java.
		[Register ("parseNetworkResponse", "(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", "GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler")]
		protected abstract Response ParseNetworkResponse (NetworkResponse p0);

		// Raw JNI class handle of the Java Request class, read from the shared peer table each
		// time instead of being looked up by name again.
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// Returning the shared table lets the base-class plumbing use the same member lookups as
		// this class.
		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Together with ThresholdType, this tells the runtime which Java class and managed type
		// this binding stands for. The runtime compares them with the instance's actual type to
		// choose between virtual dispatch and a direct call to the Java implementation when a
		// managed subclass overrides a member.
		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Used when wrapping a Java object that already exists. The transfer value decides whether
		// the passed reference is taken over by this wrapper or left to the caller.
		protected Request (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// The method argument is an int code; the constants in the nested Method class are the
		// values this binding provides for it.
		[Register (".ctor", "(ILjava/lang/String;Lcom/android/volley/Response$ErrorListener;)V", "")]
		public unsafe Request (int method, string url, Response.IErrorListener listener)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(ILjava/lang/String;Lcom/android/volley/Response$ErrorListener;)V";
			// A non-zero Handle means a Java object is already bound to this instance, for example
			// when Java created the object and the runtime is building its managed peer. In that
			// case no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;
			// The URL becomes a JNI local string reference. The finally block deletes it whether
			// creation succeeds or throws.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				// The argument slots must follow the order in __id: int method, then String url,
				// then ErrorListener.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (method);
				__args [1] = new JniArgumentValue (native_url);
				// A null listener is passed to Java as a null reference. A non-null listener must
				// be a Java.Lang.Object subclass, or the explicit cast throws
				// InvalidCastException.
				__args [2] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((Java.Lang.Object) listener).Handle);
				// StartCreateInstance produces the Java object for this instance's runtime type,
				// SetHandle binds that object to this wrapper and takes over the local reference,
				// and FinishCreateInstance completes construction with the same arguments. Binding
				// comes before finishing, so the wrapper already has its handle when construction
				// completes.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
				// Keeps the managed listener reachable until Java has used its handle, so the
				// garbage collector cannot finalize it while the call is in progress.
				GC.KeepAlive (listener);
			}
		}

		// Same create, bind and finish sequence as the constructor above, but the Java signature
		// has no method code.
		[Register (".ctor", "(Ljava/lang/String;Lcom/android/volley/Response$ErrorListener;)V", "")]
		[Obsolete ("deprecated")]
		public unsafe Request (string url, Response.IErrorListener listener)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;Lcom/android/volley/Response$ErrorListener;)V";
			if (Handle != IntPtr.Zero)
				return;
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				// Only two slots here, matching the String and ErrorListener parameters in this
				// __id.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_url);
				__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((Java.Lang.Object) listener).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
				GC.KeepAlive (listener);
			}
		}

		// The Register attribute on BodyContentType names this method. It builds the callback the
		// first time it is asked for, stores it in cb_getBodyContentType, and returns the cached
		// delegate after that.
		static Delegate GetGetBodyContentTypeHandler ()
		{
			if (cb_getBodyContentType == null)
				cb_getBodyContentType = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetBodyContentType));
			return cb_getBodyContentType;
		}

		// Runs when Java calls getBodyContentType on an object whose managed peer handles it. The
		// incoming handle is only borrowed (DoNotTransfer), the managed property is read, and the
		// result goes back to Java as a new JNI local string reference.
		static IntPtr n_GetBodyContentType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.BodyContentType);
		}

		public virtual unsafe string BodyContentType {
			[Register ("getBodyContentType", "()Ljava/lang/String;", "GetGetBodyContentTypeHandler")]
			get {
				// Calls the Java getter by name and signature. GetString then converts the
				// returned local reference with TransferLocalRef, so the reference is released
				// after conversion.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBodyContentType.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetCacheEntryHandler ()
		{
			if (cb_getCacheEntry == null)
				cb_getCacheEntry = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetCacheEntry));
			return cb_getCacheEntry;
		}

		static IntPtr n_GetCacheEntry (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a new local reference to the entry's Java object, while
			// the managed wrapper keeps its own reference.
			return JNIEnv.ToLocalJniHandle (__this.CacheEntry);
		}

		public virtual unsafe CacheEntry CacheEntry {
			[Register ("getCacheEntry", "()Lcom/android/volley/Cache$Entry;", "GetGetCacheEntryHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCacheEntry.()Lcom/android/volley/Cache$Entry;", this, null);
				// GetObject maps the returned handle to its managed CacheEntry wrapper and takes
				// over the local reference.
				return Java.Lang.Object.GetObject<CacheEntry> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetCacheKeyHandler ()
		{
			if (cb_getCacheKey == null)
				cb_getCacheKey = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetCacheKey));
			return cb_getCacheKey;
		}

		static IntPtr n_GetCacheKey (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The same string path as BodyContentType: read the managed value, then return a new
			// local string reference to Java.
			return JNIEnv.NewString (__this.CacheKey);
		}

		public virtual unsafe string CacheKey {
			[Register ("getCacheKey", "()Ljava/lang/String;", "GetGetCacheKeyHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCacheKey.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetErrorListenerHandler ()
		{
			if (cb_getErrorListener == null)
				cb_getErrorListener = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetErrorListener));
			return cb_getErrorListener;
		}

		static IntPtr n_GetErrorListener (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ErrorListener);
		}

		public virtual unsafe Response.IErrorListener ErrorListener {
			[Register ("getErrorListener", "()Lcom/android/volley/Response$ErrorListener;", "GetGetErrorListenerHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getErrorListener.()Lcom/android/volley/Response$ErrorListener;", this, null);
				// The Java listener comes back as whatever managed object the runtime maps it to
				// behind the IErrorListener interface.
				return Java.Lang.Object.GetObject<Response.IErrorListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetHasHadResponseDeliveredHandler ()
		{
			if (cb_hasHadResponseDelivered == null)
				cb_hasHadResponseDelivered = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_HasHadResponseDelivered));
			return cb_hasHadResponseDelivered;
		}

		static bool n_HasHadResponseDelivered (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Booleans cross the boundary directly, so neither direction needs any reference
			// handling.
			return __this.HasHadResponseDelivered;
		}

		public virtual unsafe bool HasHadResponseDelivered {
			[Register ("hasHadResponseDelivered", "()Z", "GetHasHadResponseDeliveredHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("hasHadResponseDelivered.()Z", this, null);
			}
		}

		static Delegate GetGetHeadersHandler ()
		{
			if (cb_getHeaders == null)
				cb_getHeaders = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetHeaders));
			return cb_getHeaders;
		}

		static IntPtr n_GetHeaders (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed dictionary is converted to a java.util.Map local handle for Java, so an
			// override may return any IDictionary<string, string>.
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.Headers);
		}

		public virtual unsafe IDictionary<string, string> Headers {
			[Register ("getHeaders", "()Ljava/util/Map;", "GetGetHeadersHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getHeaders.()Ljava/util/Map;", this, null);
				// FromJniHandle presents the returned Java Map as an IDictionary<string, string>
				// and takes over the local reference.
				return JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetIsCanceledHandler ()
		{
			if (cb_isCanceled == null)
				cb_isCanceled = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsCanceled));
			return cb_isCanceled;
		}

		static bool n_IsCanceled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCanceled;
		}

		public virtual unsafe bool IsCanceled {
			[Register ("isCanceled", "()Z", "GetIsCanceledHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isCanceled.()Z", this, null);
			}
		}

		static Delegate GetGetParamsHandler ()
		{
			if (cb_getParams == null)
				cb_getParams = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetParams));
			return cb_getParams;
		}

		static IntPtr n_GetParams (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.Params);
		}

		// Protected, so only subclasses can read or override it; Java reaches an override through
		// n_GetParams.
		protected virtual unsafe IDictionary<string, string> Params {
			[Register ("getParams", "()Ljava/util/Map;", "GetGetParamsHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getParams.()Ljava/util/Map;", this, null);
				return JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetParamsEncodingHandler ()
		{
			if (cb_getParamsEncoding == null)
				cb_getParamsEncoding = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetParamsEncoding));
			return cb_getParamsEncoding;
		}

		static IntPtr n_GetParamsEncoding (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ParamsEncoding);
		}

		// Protected like Params and converted like the other strings; the value is a text name
		// returned from Java's getParamsEncoding.
		protected virtual unsafe string ParamsEncoding {
			[Register ("getParamsEncoding", "()Ljava/lang/String;", "GetGetParamsEncodingHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getParamsEncoding.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Callback plumbing for the deprecated getPostBodyContentType, using the same
		// lazy-delegate pattern as the current members.
		[Obsolete]
		static Delegate GetGetPostBodyContentTypeHandler ()
		{
			if (cb_getPostBodyContentType == null)
				cb_getPostBodyContentType = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPostBodyContentType));
			return cb_getPostBodyContentType;
		}

		[Obsolete]
		static IntPtr n_GetPostBodyContentType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PostBodyContentType);
		}

		[Obsolete ("deprecated")]
		public virtual unsafe string PostBodyContentType {
			[Register ("getPostBodyContentType", "()Ljava/lang/String;", "GetGetPostBodyContentTypeHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPostBodyContentType.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Obsolete]
		static Delegate GetGetPostParamsHandler ()
		{
			if (cb_getPostParams == null)
				cb_getPostParams = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPostParams));
			return cb_getPostParams;
		}

		[Obsolete]
		static IntPtr n_GetPostParams (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.PostParams);
		}

		// Deprecated and protected; its map conversion works the same way as Params.
		[Obsolete ("deprecated")]
		protected virtual unsafe IDictionary<string, string> PostParams {
			[Register ("getPostParams", "()Ljava/util/Map;", "GetGetPostParamsHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPostParams.()Ljava/util/Map;", this, null);
				return JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Obsolete]
		static Delegate GetGetPostParamsEncodingHandler ()
		{
			if (cb_getPostParamsEncoding == null)
				cb_getPostParamsEncoding = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPostParamsEncoding));
			return cb_getPostParamsEncoding;
		}

		[Obsolete]
		static IntPtr n_GetPostParamsEncoding (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PostParamsEncoding);
		}

		[Obsolete ("deprecated")]
		protected virtual unsafe string PostParamsEncoding {
			[Register ("getPostParamsEncoding", "()Ljava/lang/String;", "GetGetPostParamsEncodingHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPostParamsEncoding.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetRetryPolicyHandler ()
		{
			if (cb_getRetryPolicy == null)
				cb_getRetryPolicy = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetRetryPolicy));
			return cb_getRetryPolicy;
		}

		static IntPtr n_GetRetryPolicy (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed override must return an object backed by a Java peer, since
			// ToLocalJniHandle needs its handle to pass to Java.
			return JNIEnv.ToLocalJniHandle (__this.RetryPolicy);
		}

		public virtual unsafe IRetryPolicy RetryPolicy {
			[Register ("getRetryPolicy", "()Lcom/android/volley/RetryPolicy;", "GetGetRetryPolicyHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRetryPolicy.()Lcom/android/volley/RetryPolicy;", this, null);
				return Java.Lang.Object.GetObject<IRetryPolicy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// The Register attribute has no connector, and the getter uses a nonvirtual call. Java
		// therefore always runs its own getSequence, and the property is not virtual in C#.
		public unsafe int Sequence {
			[Register ("getSequence", "()I", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getSequence.()I", this, null);
			}
		}

		static Delegate GetGetTagHandler ()
		{
			if (cb_getTag == null)
				cb_getTag = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetTag));
			return cb_getTag;
		}

		static IntPtr n_GetTag (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Tag);
		}

		public virtual unsafe Java.Lang.Object Tag {
			[Register ("getTag", "()Ljava/lang/Object;", "GetGetTagHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTag.()Ljava/lang/Object;", this, null);
				return Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Also nonvirtual with no callback; the int comes straight back from Java's getTimeoutMs.
		public unsafe int TimeoutMs {
			[Register ("getTimeoutMs", "()I", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getTimeoutMs.()I", this, null);
			}
		}

		static Delegate GetGetTrafficStatsTagHandler ()
		{
			if (cb_getTrafficStatsTag == null)
				cb_getTrafficStatsTag = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetTrafficStatsTag));
			return cb_getTrafficStatsTag;
		}

		static int n_GetTrafficStatsTag (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TrafficStatsTag;
		}

		// An int return needs no conversion in either direction, unlike the reference-typed
		// getters.
		public virtual unsafe int TrafficStatsTag {
			[Register ("getTrafficStatsTag", "()I", "GetGetTrafficStatsTagHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getTrafficStatsTag.()I", this, null);
			}
		}

		static Delegate GetGetUrlHandler ()
		{
			if (cb_getUrl == null)
				cb_getUrl = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetUrl));
			return cb_getUrl;
		}

		static IntPtr n_GetUrl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Url);
		}

		public virtual unsafe string Url {
			[Register ("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getUrl.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetAddMarker_Ljava_lang_String_Handler ()
		{
			if (cb_addMarker_Ljava_lang_String_ == null)
				cb_addMarker_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_AddMarker_Ljava_lang_String_));
			return cb_addMarker_Ljava_lang_String_;
		}

		// The tag arrives as a borrowed JNI string and is converted to a managed string before the
		// managed AddMarker runs.
		static void n_AddMarker_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			__this.AddMarker (tag);
		}

		[Register ("addMarker", "(Ljava/lang/String;)V", "GetAddMarker_Ljava_lang_String_Handler")]
		public virtual unsafe void AddMarker (string tag)
		{
			// The tag becomes a local string reference that the finally block deletes even if the
			// Java call throws.
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tag);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addMarker.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		static Delegate GetCancelHandler ()
		{
			if (cb_cancel == null)
				cb_cancel = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_Cancel));
			return cb_cancel;
		}

		static void n_Cancel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Cancel ();
		}

		// Forwards to Java's cancel. A managed override that still wants the Java behavior has to
		// call base.Cancel().
		[Register ("cancel", "()V", "GetCancelHandler")]
		public virtual unsafe void Cancel ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancel.()V", this, null);
		}

		static Delegate GetCompareTo_Lcom_android_volley_Request_Handler ()
		{
			if (cb_compareTo_Lcom_android_volley_Request_ == null)
				cb_compareTo_Lcom_android_volley_Request_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, int> (n_CompareTo_Lcom_android_volley_Request_));
			return cb_compareTo_Lcom_android_volley_Request_;
		}

		// The other request is wrapped as a Request before CompareTo runs. The managed parameter
		// type is Java.Lang.Object because that is the type Java.Lang.IComparable declares.
		static int n_CompareTo_Lcom_android_volley_Request_ (IntPtr jnienv, IntPtr native__this, IntPtr native_other)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var other = Java.Lang.Object.GetObject<Request> (native_other, JniHandleOwnership.DoNotTransfer);
			return __this.CompareTo (other);
		}

		[Register ("compareTo", "(Lcom/android/volley/Request;)I", "GetCompareTo_Lcom_android_volley_Request_Handler")]
		public virtual unsafe int CompareTo (Java.Lang.Object other)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null other is sent as a null reference. GC.KeepAlive keeps the managed wrapper
				// alive until the Java call returns.
				__args [0] = new JniArgumentValue (other == null ? IntPtr.Zero : other.Handle);
				return _members.InstanceMethods.InvokeVirtualInt32Method ("compareTo.(Lcom/android/volley/Request;)I", this, __args);
			} finally {
				GC.KeepAlive (other);
			}
		}

		static Delegate GetDeliverError_Lcom_android_volley_VolleyError_Handler ()
		{
			if (cb_deliverError_Lcom_android_volley_VolleyError_ == null)
				cb_deliverError_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DeliverError_Lcom_android_volley_VolleyError_));
			return cb_deliverError_Lcom_android_volley_VolleyError_;
		}

		static void n_DeliverError_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The error is borrowed here; the managed DeliverError receives a wrapper around
			// Java's own VolleyError object.
			var error = Java.Lang.Object.GetObject<VolleyError> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.DeliverError (error);
		}

		[Register ("deliverError", "(Lcom/android/volley/VolleyError;)V", "GetDeliverError_Lcom_android_volley_VolleyError_Handler")]
		public virtual unsafe void DeliverError (VolleyError error)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null handling as CompareTo: a null error becomes a null reference, and the
				// finally block keeps the wrapper alive until the call returns.
				__args [0] = new JniArgumentValue (error == null ? IntPtr.Zero : error.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("deliverError.(Lcom/android/volley/VolleyError;)V", this, __args);
			} finally {
				GC.KeepAlive (error);
			}
		}

		static Delegate GetDeliverResponse_Ljava_lang_Object_Handler ()
		{
			if (cb_deliverResponse_Ljava_lang_Object_ == null)
				cb_deliverResponse_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DeliverResponse_Ljava_lang_Object_));
			return cb_deliverResponse_Ljava_lang_Object_;
		}

		// Only the Java-to-managed direction exists for deliverResponse, because the managed
		// method is abstract and has no body to call into Java.
		static void n_DeliverResponse_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DeliverResponse (p0);
		}

		static Delegate GetGetBodyHandler ()
		{
			if (cb_getBody == null)
				cb_getBody = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetBody));
			return cb_getBody;
		}

		static IntPtr n_GetBody (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray creates a Java byte[] from the managed array returned by GetBody and gives
			// Java its local reference.
			return JNIEnv.NewArray (__this.GetBody ());
		}

		[Register ("getBody", "()[B", "GetGetBodyHandler")]
		public virtual unsafe byte[] GetBody ()
		{
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBody.()[B", this, null);
			// GetArray converts the returned Java byte[] into a managed array and releases the
			// local reference. The cast is needed because GetArray's return type is Array.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static Delegate GetGetMethodHandler ()
		{
			if (cb_getMethod == null)
				cb_getMethod = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetMethod));
			return cb_getMethod;
		}

		static int n_GetMethod (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int from the managed GetMethod is returned to Java as is.
			return __this.GetMethod ();
		}

		[Register ("getMethod", "()I", "GetGetMethodHandler")]
		public virtual unsafe int GetMethod ()
		{
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getMethod.()I", this, null);
		}

		[Obsolete]
		static Delegate GetGetPostBodyHandler ()
		{
			if (cb_getPostBody == null)
				cb_getPostBody = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPostBody));
			return cb_getPostBody;
		}

		[Obsolete]
		static IntPtr n_GetPostBody (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same byte-array path as n_GetBody, but for the deprecated getPostBody.
			return JNIEnv.NewArray (__this.GetPostBody ());
		}

		[Obsolete ("deprecated")]
		[Register ("getPostBody", "()[B", "GetGetPostBodyHandler")]
		public virtual unsafe byte[] GetPostBody ()
		{
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPostBody.()[B", this, null);
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static Delegate GetGetPriorityHandler ()
		{
			if (cb_getPriority == null)
				cb_getPriority = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPriority));
			return cb_getPriority;
		}

		static IntPtr n_GetPriority (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Priority wrapper's Java object is returned to Java as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.GetPriority ());
		}

		[Register ("getPriority", "()Lcom/android/volley/Request$Priority;", "GetGetPriorityHandler")]
		public virtual unsafe Request.Priority GetPriority ()
		{
			// The returned Java enum constant is mapped to the nested Priority class.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPriority.()Lcom/android/volley/Request$Priority;", this, null);
			return Java.Lang.Object.GetObject<Request.Priority> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetMarkDeliveredHandler ()
		{
			if (cb_markDelivered == null)
				cb_markDelivered = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_MarkDelivered));
			return cb_markDelivered;
		}

		static void n_MarkDelivered (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed MarkDelivered; the base version forwards to Java's markDelivered.
			__this.MarkDelivered ();
		}

		[Register ("markDelivered", "()V", "GetMarkDeliveredHandler")]
		public virtual unsafe void MarkDelivered ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("markDelivered.()V", this, null);
		}

		static Delegate GetParseNetworkError_Lcom_android_volley_VolleyError_Handler ()
		{
			if (cb_parseNetworkError_Lcom_android_volley_VolleyError_ == null)
				cb_parseNetworkError_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_ParseNetworkError_Lcom_android_volley_VolleyError_));
			return cb_parseNetworkError_Lcom_android_volley_VolleyError_;
		}

		// The incoming error is borrowed and passed to the managed override. The VolleyError it
		// returns goes back to Java as a new local reference.
		static IntPtr n_ParseNetworkError_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_volleyError)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var volleyError = Java.Lang.Object.GetObject<VolleyError> (native_volleyError, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ParseNetworkError (volleyError));
		}

		// Protected hook that a subclass can override to replace or adjust the error. The base
		// implementation passes the error to Java and returns Java's result.
		[Register ("parseNetworkError", "(Lcom/android/volley/VolleyError;)Lcom/android/volley/VolleyError;", "GetParseNetworkError_Lcom_android_volley_VolleyError_Handler")]
		protected virtual unsafe VolleyError ParseNetworkError (VolleyError volleyError)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (volleyError == null ? IntPtr.Zero : volleyError.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("parseNetworkError.(Lcom/android/volley/VolleyError;)Lcom/android/volley/VolleyError;", this, __args);
				return Java.Lang.Object.GetObject<VolleyError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (volleyError);
			}
		}

		static Delegate GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler ()
		{
			if (cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_ == null)
				cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_ParseNetworkResponse_Lcom_android_volley_NetworkResponse_));
			return cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_;
		}

		static IntPtr n_ParseNetworkResponse_Lcom_android_volley_NetworkResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The NetworkResponse is borrowed from Java, the subclass parses it, and the Response
			// it builds goes back to Java.
			var p0 = Java.Lang.Object.GetObject<NetworkResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ParseNetworkResponse (p0));
		}

		static Delegate GetSetCacheEntry_Lcom_android_volley_Cache_Entry_Handler ()
		{
			if (cb_setCacheEntry_Lcom_android_volley_Cache_Entry_ == null)
				cb_setCacheEntry_Lcom_android_volley_Cache_Entry_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetCacheEntry_Lcom_android_volley_Cache_Entry_));
			return cb_setCacheEntry_Lcom_android_volley_Cache_Entry_;
		}

		static IntPtr n_SetCacheEntry_Lcom_android_volley_Cache_Entry_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entry)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var entry = Java.Lang.Object.GetObject<CacheEntry> (native_entry, JniHandleOwnership.DoNotTransfer);
			// Java's setCacheEntry returns a Request, so the callback turns the managed return
			// value into a new local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.SetCacheEntry (entry));
		}

		// Returns whatever Request Java's setCacheEntry returns, mapped to its managed wrapper
		// through GetObject.
		[Register ("setCacheEntry", "(Lcom/android/volley/Cache$Entry;)Lcom/android/volley/Request;", "GetSetCacheEntry_Lcom_android_volley_Cache_Entry_Handler")]
		public virtual unsafe Request SetCacheEntry (CacheEntry entry)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (entry == null ? IntPtr.Zero : entry.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setCacheEntry.(Lcom/android/volley/Cache$Entry;)Lcom/android/volley/Request;", this, __args);
				return Java.Lang.Object.GetObject<Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (entry);
			}
		}

		static Delegate GetSetRequestQueue_Lcom_android_volley_RequestQueue_Handler ()
		{
			if (cb_setRequestQueue_Lcom_android_volley_RequestQueue_ == null)
				cb_setRequestQueue_Lcom_android_volley_RequestQueue_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetRequestQueue_Lcom_android_volley_RequestQueue_));
			return cb_setRequestQueue_Lcom_android_volley_RequestQueue_;
		}

		static IntPtr n_SetRequestQueue_Lcom_android_volley_RequestQueue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_requestQueue)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var requestQueue = Java.Lang.Object.GetObject<RequestQueue> (native_requestQueue, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetRequestQueue (requestQueue));
		}

		[Register ("setRequestQueue", "(Lcom/android/volley/RequestQueue;)Lcom/android/volley/Request;", "GetSetRequestQueue_Lcom_android_volley_RequestQueue_Handler")]
		public virtual unsafe Request SetRequestQueue (RequestQueue requestQueue)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null queue is sent as a null reference. GC.KeepAlive holds the queue wrapper
				// until the Java call has finished.
				__args [0] = new JniArgumentValue (requestQueue == null ? IntPtr.Zero : requestQueue.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setRequestQueue.(Lcom/android/volley/RequestQueue;)Lcom/android/volley/Request;", this, __args);
				return Java.Lang.Object.GetObject<Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (requestQueue);
			}
		}

		static Delegate GetSetRetryPolicy_Lcom_android_volley_RetryPolicy_Handler ()
		{
			if (cb_setRetryPolicy_Lcom_android_volley_RetryPolicy_ == null)
				cb_setRetryPolicy_Lcom_android_volley_RetryPolicy_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetRetryPolicy_Lcom_android_volley_RetryPolicy_));
			return cb_setRetryPolicy_Lcom_android_volley_RetryPolicy_;
		}

		static IntPtr n_SetRetryPolicy_Lcom_android_volley_RetryPolicy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_retryPolicy)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var retryPolicy = Java.Lang.Object.GetObject<IRetryPolicy> (native_retryPolicy, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetRetryPolicy (retryPolicy));
		}

		[Register ("setRetryPolicy", "(Lcom/android/volley/RetryPolicy;)Lcom/android/volley/Request;", "GetSetRetryPolicy_Lcom_android_volley_RetryPolicy_Handler")]
		public virtual unsafe Request SetRetryPolicy (IRetryPolicy retryPolicy)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface argument is cast to Java.Lang.Object to get its handle. An
				// implementation not derived from Java.Lang.Object therefore throws
				// InvalidCastException.
				__args [0] = new JniArgumentValue (retryPolicy == null ? IntPtr.Zero : ((Java.Lang.Object) retryPolicy).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setRetryPolicy.(Lcom/android/volley/RetryPolicy;)Lcom/android/volley/Request;", this, __args);
				return Java.Lang.Object.GetObject<Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (retryPolicy);
			}
		}

		// Like every member here whose Register has an empty connector, this is invoked
		// nonvirtually and has no path for a managed override.
		[Register ("setSequence", "(I)Lcom/android/volley/Request;", "")]
		public unsafe Request SetSequence (int sequence)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (sequence);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setSequence.(I)Lcom/android/volley/Request;", this, __args);
			return Java.Lang.Object.GetObject<Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// The bool is passed as a JNI boolean. The returned Request is wrapped the same way as in
		// the overridable setters.
		[Register ("setShouldCache", "(Z)Lcom/android/volley/Request;", "")]
		public unsafe Request SetShouldCache (bool shouldCache)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (shouldCache);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setShouldCache.(Z)Lcom/android/volley/Request;", this, __args);
			return Java.Lang.Object.GetObject<Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setShouldRetryServerErrors", "(Z)Lcom/android/volley/Request;", "")]
		public unsafe Request SetShouldRetryServerErrors (bool shouldRetryServerErrors)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (shouldRetryServerErrors);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setShouldRetryServerErrors.(Z)Lcom/android/volley/Request;", this, __args);
			return Java.Lang.Object.GetObject<Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetSetTag_Ljava_lang_Object_Handler ()
		{
			if (cb_setTag_Ljava_lang_Object_ == null)
				cb_setTag_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetTag_Ljava_lang_Object_));
			return cb_setTag_Ljava_lang_Object_;
		}

		static IntPtr n_SetTag_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
		{
			var __this = Java.Lang.Object.GetObject<Request> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var tag = Java.Lang.Object.GetObject<Java.Lang.Object> (native_tag, JniHandleOwnership.DoNotTransfer);
			// The tag may be any Java object. It is borrowed here and passed to the managed SetTag
			// as a plain Java.Lang.Object.
			return JNIEnv.ToLocalJniHandle (__this.SetTag (tag));
		}

		[Register ("setTag", "(Ljava/lang/Object;)Lcom/android/volley/Request;", "GetSetTag_Ljava_lang_Object_Handler")]
		public virtual unsafe Request SetTag (Java.Lang.Object tag)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The tag is passed by its handle. GC.KeepAlive stops the tag wrapper from being
				// collected before Java has used that handle.
				__args [0] = new JniArgumentValue (tag == null ? IntPtr.Zero : tag.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setTag.(Ljava/lang/Object;)Lcom/android/volley/Request;", this, __args);
				return Java.Lang.Object.GetObject<Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (tag);
			}
		}

		[Register ("shouldCache", "()Z", "")]
		public unsafe bool ShouldCache ()
		{
			// Nonvirtual read paired with SetShouldCache; neither member has a callback.
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("shouldCache.()Z", this, null);
		}

		[Register ("shouldRetryServerErrors", "()Z", "")]
		public unsafe bool ShouldRetryServerErrors ()
		{
			// Nonvirtual read paired with SetShouldRetryServerErrors.
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("shouldRetryServerErrors.()Z", this, null);
		}

		// Holds the Java Method int fields as C# constants, which the compiler inlines at each
		// use. The internal constructor stops code outside this assembly from deriving from the
		// class.
		[Register ("com/android/volley/Request$Method", DoNotGenerateAcw = true)]
		public abstract class Method : Java.Lang.Object
		{
			[Register ("DELETE")]
			public const int Delete = 3;

			/// <summary>
			/// The only negative code. The other constants cover 0 through 7 with no gaps.
			/// </summary>
			[Register ("DEPRECATED_GET_OR_POST")]
			public const int DeprecatedGetOrPost = -1;

			[Register ("GET")]
			public const int Get = 0;

			[Register ("HEAD")]
			public const int Head = 4;

			[Register ("OPTIONS")]
			public const int Options = 5;

			[Register ("PATCH")]
			public const int Patch = 7;

			[Register ("POST")]
			public const int Post = 1;

			[Register ("PUT")]
			public const int Put = 2;

			[Register ("TRACE")]
			public const int Trace = 6;

			internal Method ()
			{
			}
		}

		// Marked Obsolete with error set to true, so any reference to it fails to compile. The
		// private constructor also rules out instances and outside subclasses.
		[Register ("com/android/volley/Request$Method", DoNotGenerateAcw = true)]
		[Obsolete ("Use the 'Method' type. This type will be removed in a future release.", true)]
		public abstract class MethodConsts : Request.Method
		{
			private MethodConsts ()
			{
			}
		}

		// Wraps a Java handle behind the Request.IMethod interface. Unlike the outer class, it
		// holds a per-instance global reference to the wrapped object's own class.
		[Register ("com/android/volley/Request$Method", DoNotGenerateAcw = true)]
		internal class IMethodInvoker : Java.Lang.Object, Request.IMethod
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Request$Method", typeof (Request.IMethodInvoker));

			/// <summary>
			/// Global reference to the runtime class of the wrapped object. The constructor creates
			/// it and Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Handle of the Java Method type itself, used only by Validate for the instance-of
			/// check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Returns the object's own class instead of java_class_ref, because the wrapped
				// object can be of any class that is an instance of the Java Method type.
				get { return class_ref; }
			}

			[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Maps a handle to Request.IMethod through the runtime's general GetObject, with the
			/// caller's transfer choice.
			/// </summary>
			public static Request.IMethod GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<Request.IMethod> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor initializer, before the base constructor. A handle of
			/// the wrong Java type is therefore rejected before any wrapper state exists, and the
			/// exception message names the actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.android.volley.Request.Method'.");
				return handle;
			}

			/// <summary>
			/// Deletes the class global reference only while it is set and then zeroes it, so a
			/// repeated Dispose does not delete it twice. The base class then releases the object
			/// handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IMethodInvoker (IntPtr handle, JniHandleOwnership transfer)
				: base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that lasts only for the current JNI
				// frame. It is promoted to a global reference, and the local one is deleted at
				// once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		// Binds the Java Priority enum. Each constant property reads its Java static field again
		// on every access instead of caching the result.
		[Register ("com/android/volley/Request$Priority", DoNotGenerateAcw = true)]
		public sealed class Priority : Java.Lang.Enum
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Request$Priority", typeof (Request.Priority));

			[Register ("HIGH")]
			public static Request.Priority High {
				get {
					// The static field value arrives as a local reference. GetObject takes it over
					// while mapping it to the managed Priority wrapper.
					var __v = _members.StaticFields.GetObjectValue ("HIGH.Lcom/android/volley/Request$Priority;");
					return Java.Lang.Object.GetObject<Request.Priority> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("IMMEDIATE")]
			public static Request.Priority Immediate {
				get {
					var __v = _members.StaticFields.GetObjectValue ("IMMEDIATE.Lcom/android/volley/Request$Priority;");
					return Java.Lang.Object.GetObject<Request.Priority> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("LOW")]
			public static Request.Priority Low {
				get {
					var __v = _members.StaticFields.GetObjectValue ("LOW.Lcom/android/volley/Request$Priority;");
					return Java.Lang.Object.GetObject<Request.Priority> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("NORMAL")]
			public static Request.Priority Normal {
				get {
					var __v = _members.StaticFields.GetObjectValue ("NORMAL.Lcom/android/volley/Request$Priority;");
					return Java.Lang.Object.GetObject<Request.Priority> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot create Priority wrappers; they come
			/// from the runtime's GetObject calls.
			/// </summary>
			internal Priority (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Looks up a constant by its exact Java name; for example, "HIGH" yields the same Java
			/// constant that the High property reads. The name is a local string reference that the
			/// finally block deletes.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/android/volley/Request$Priority;", "")]
			public static unsafe Request.Priority ValueOf (string name)
			{
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/android/volley/Request$Priority;", __args);
					return Java.Lang.Object.GetObject<Request.Priority> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Returns every Priority constant. GetArray is given the Priority element type so each
			/// array element is converted to its managed wrapper.
			/// </summary>
			[Register ("values", "()[Lcom/android/volley/Request$Priority;", "")]
			public static unsafe Request.Priority[] Values ()
			{
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/android/volley/Request$Priority;", null);
				return (Request.Priority[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Request.Priority));
			}
		}
	}
}
