/*
 * Implements ICache on top of a Java cache object and supplies the native callbacks for managed
 * ICache implementations. Outbound, each method resolves its Java method ID once per instance into
 * the id_ fields at the end. It then turns string keys into local Java strings that are released
 * in finally, passes entries by handle and wraps any returned entry. Inbound, each Get…Handler
 * lazily builds a delegate over a static n_ method. That method finds the managed peer for the
 * Java object, converts the arguments without taking their references and forwards the call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	/// <summary>
	/// Special invoker for <see cref="T:Volley.ICache"/>.
	/// </summary>
	/// <java-name>
	/// com.android.volley.Cache
	/// </java-name>
	[Register("com/android/volley/Cache", DoNotGenerateAcw = true)]
	public class ICacheInvoker : Java.Lang.Object, ICache
	{
		/// <summary>
		/// Resolved once in the static initializer and shared by all instances; every GetMethodID
		/// call below searches this class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/volley/Cache");

		IntPtr class_ref {
			get { return java_class_ref; }
		}

		Type type_ref = typeof (ICache);

		public ICacheInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Returns the managed object for the handle, with transfer deciding whether that object
		/// takes over the reference.
		/// </summary>
		internal static ICache GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ICache> (handle, transfer);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return type_ref; }
		}

		public void Clear ()
		{
			// The lookup runs only while the field is still zero, that is, on this instance's
			// first Clear.
			if (id_Clear == IntPtr.Zero)
				id_Clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			JNIEnv.CallVoidMethod (Handle, id_Clear);
		}

		public unsafe CacheEntry Get (string key)
		{
			if (id_Get_Ljava_lang_String_ == IntPtr.Zero)
				id_Get_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/String;)Lcom/android/volley/Cache$Entry;");
			// Local Java string for the key, deleted in finally after the call, even if the call
			// throws.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				var __args = stackalloc JValue [1];
				__args [0] = new JValue (native_key);
				// The returned entry's local reference passes to the wrapper via TransferLocalRef;
				// a Java null comes back as null.
				return Java.Lang.Object.GetObject<CacheEntry> (JNIEnv.CallObjectMethod (Handle, id_Get_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		public void Initialize ()
		{
			if (id_Initialize == IntPtr.Zero)
				id_Initialize = JNIEnv.GetMethodID (class_ref, "initialize", "()V");
			JNIEnv.CallVoidMethod (Handle, id_Initialize);
		}

		public unsafe void Put (System.String p0, CacheEntry p1)
		{
			if (id_Put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_ == IntPtr.Zero)
				id_Put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_ = JNIEnv.GetMethodID (class_ref, "put", "(Ljava/lang/String;Lcom/android/volley/Cache$Entry;)V");
			// The key becomes a local Java string, released in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// A null entry goes to Java as null; otherwise the entry wrapper's handle is
				// passed.
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((Java.Lang.Object) p1).Handle);
				JNIEnv.CallVoidMethod (Handle, id_Put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the entry wrapper reachable until the Java call has finished, so the
				// handle passed above stays valid.
				GC.KeepAlive (p1);
			}
		}

		public unsafe void Invalidate (System.String key, bool fullExpire)
		{
			if (id_Invalidate_Ljava_lang_String_Z == IntPtr.Zero)
				id_Invalidate_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "invalidate", "(Ljava/lang/String;Z)V");
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				var __args = stackalloc JValue [2];
				__args [0] = new JValue (native_key);
				// fullExpire is passed as a JNI boolean, matching the Z in the (String, boolean)
				// signature.
				__args [1] = new JValue (fullExpire);
				JNIEnv.CallVoidMethod (Handle, id_Invalidate_Ljava_lang_String_Z, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		public unsafe void Remove (System.String p0)
		{
			if (id_Remove_Ljava_lang_String_ == IntPtr.Zero)
				id_Remove_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "remove", "(Ljava/lang/String;)V");
			// Same pattern as Get without a result: the local key string is freed in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_Remove_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_get_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_String_Handler ()
		{
			// Created once and cached statically; _JniMarshal_PPL_L matches n_Get: env, this and
			// one reference in, a reference out.
			if (cb_get_Ljava_lang_String_ == null)
				cb_get_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Get_Ljava_lang_String_);
			return cb_get_Ljava_lang_String_;
		}

		static IntPtr n_Get_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			// The Java this and arguments remain owned by the JNI frame, so every lookup here uses
			// DoNotTransfer.
			ICache __this = GetObject<ICache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			CacheEntry __ret = __this.Get (key);
			// Returns a new local reference to the entry, which Java receives as the result.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static Delegate cb_put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_;
#pragma warning disable 0169
		static Delegate GetPut_Ljava_lang_String_Lcom_android_volley_Cache_Entry_Handler ()
		{
			// _JniMarshal_PPLL_V fits n_Put: env, this, key and entry in, nothing returned.
			if (cb_put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_ == null)
				cb_put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_);
			return cb_put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_;
		}

		static void n_Put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ICache __this = GetObject<ICache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the entry without taking its reference, which stays with the caller.
			CacheEntry p1 = Java.Lang.Object.GetObject<CacheEntry> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Put (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_initialize;
#pragma warning disable 0169
		static Delegate GetInitializeHandler ()
		{
			// Initialize and Clear take nothing beyond env and this, so both use the
			// _JniMarshal_PP_V shape.
			if (cb_initialize == null)
				cb_initialize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Initialize);
			return cb_initialize;
		}

		static void n_Initialize (IntPtr jnienv, IntPtr native__this)
		{
			ICache __this = GetObject<ICache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Initialize ();
		}
#pragma warning restore 0169

		static Delegate cb_invalidate_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetInvalidate_Ljava_lang_String_ZHandler ()
		{
			// _JniMarshal_PPLZ_V carries the flag as a plain bool in the last position.
			if (cb_invalidate_Ljava_lang_String_Z == null)
				cb_invalidate_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_Invalidate_Ljava_lang_String_Z);
			return cb_invalidate_Ljava_lang_String_Z;
		}

		/// <summary>
		/// fullExpire arrives already marshaled as bool, so unlike the key it needs no conversion.
		/// </summary>
		static void n_Invalidate_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_key, bool fullExpire)
		{
			ICache __this = GetObject<ICache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			__this.Invalidate (key, fullExpire);
		}
#pragma warning restore 0169

		static Delegate cb_remove_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemove_Ljava_lang_String_Handler ()
		{
			if (cb_remove_Ljava_lang_String_ == null)
				cb_remove_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Remove_Ljava_lang_String_);
			return cb_remove_Ljava_lang_String_;
		}

		static void n_Remove_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ICache __this = GetObject<ICache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Remove (p0);
		}
#pragma warning restore 0169

		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_clear;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			ICache __this = GetObject<ICache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		/// <summary>
		/// One method ID cache per outbound call; each starts at zero and is filled on this
		/// instance's first use of that call.
		/// </summary>
		IntPtr id_Get_Ljava_lang_String_;
		IntPtr id_Put_Ljava_lang_String_Lcom_android_volley_Cache_Entry_;
		IntPtr id_Initialize;
		IntPtr id_Invalidate_Ljava_lang_String_Z;
		IntPtr id_Remove_Ljava_lang_String_;
		IntPtr id_Clear;
	}
}
