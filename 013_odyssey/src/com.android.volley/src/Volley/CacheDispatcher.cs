/*
 * Wraps a Java thread class whose constructor takes two blocking queues, a cache and a response
 * delivery object. The constructor passes their handles to Java and binds the new Java thread to
 * this wrapper. Quit calls the Java quit method through a virtual call. GetQuitHandler and n_Quit
 * let Java calls of quit reach the managed Quit, so a managed subclass can override it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley {
	[global::Android.Runtime.Register ("com/android/volley/CacheDispatcher", DoNotGenerateAcw=true)]
	public class CacheDispatcher : global::Java.Lang.Thread {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/CacheDispatcher", typeof (global::Volley.CacheDispatcher));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java thread; transfer decides whether the
		/// reference is owned by this wrapper.
		/// </summary>
		protected CacheDispatcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/util/concurrent/BlockingQueue;Ljava/util/concurrent/BlockingQueue;Lcom/android/volley/Cache;Lcom/android/volley/ResponseDelivery;)V", "")]
		public unsafe CacheDispatcher (global::Java.Util.Concurrent.IBlockingQueue? cacheQueue, global::Java.Util.Concurrent.IBlockingQueue? networkQueue, global::Volley.ICache? cache, global::Volley.IResponseDelivery? delivery) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped if a Java object is already bound to this instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Each interface argument is cast to Java.Lang.Object to reach its handle; a null
				// argument becomes a null Java reference.
				__args [0] = new JniArgumentValue ((cacheQueue == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cacheQueue).Handle);
				__args [1] = new JniArgumentValue ((networkQueue == null) ? IntPtr.Zero : ((global::Java.Lang.Object) networkQueue).Handle);
				__args [2] = new JniArgumentValue ((cache == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cache).Handle);
				__args [3] = new JniArgumentValue ((delivery == null) ? IntPtr.Zero : ((global::Java.Lang.Object) delivery).Handle);
				var __tr = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/concurrent/BlockingQueue;Ljava/util/concurrent/BlockingQueue;Lcom/android/volley/Cache;Lcom/android/volley/ResponseDelivery;)V", GetType (), __args);
				SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/concurrent/BlockingQueue;Ljava/util/concurrent/BlockingQueue;Lcom/android/volley/Cache;Lcom/android/volley/ResponseDelivery;)V", this, __args);
			} finally {
				// All four arguments stay reachable until the Java constructor has returned, so
				// none of their handles is released during the call.
				global::System.GC.KeepAlive (cacheQueue);
				global::System.GC.KeepAlive (networkQueue);
				global::System.GC.KeepAlive (cache);
				global::System.GC.KeepAlive (delivery);
			}
		}

		/// <summary>
		/// Cached once in a static field so the delegate given to Java is not collected.
		/// </summary>
		static Delegate? cb_quit;
#pragma warning disable 0169
		static Delegate GetQuitHandler ()
		{
			if (cb_quit == null)
				cb_quit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Quit);
			return cb_quit;
		}

		/// <summary>
		/// Entered from Java: it wraps the Java object without taking ownership and calls the
		/// managed Quit, which may be overridden.
		/// </summary>
		static void n_Quit (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Volley.CacheDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Quit ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='CacheDispatcher']/method[@name='quit' and count(parameter)=0]"
		[global::Android.Runtime.Register ("quit", "()V", "GetQuitHandler")]
		public unsafe virtual void Quit ()
		{
			const string __id = "quit.()V";
			// A virtual invocation, so a Java subclass's quit runs if there is one.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

	}
}
