/*
 * Wraps the Java class com/android/volley/toolbox/ByteArrayPool, which hands out byte buffers
 * through getBuf and takes them back through returnBuf. Managed calls are forwarded through
 * _members by JNI name and signature, and the n_ handlers let Java reach overriding C# versions of
 * both methods. Byte arrays cross the boundary as copies in both directions, with contents copied
 * back after a call, so an array on one side is never the same object as its counterpart on the
 * other.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley.Toolbox {
	[global::Android.Runtime.Register ("com/android/volley/toolbox/ByteArrayPool", DoNotGenerateAcw=true)]
	public class ByteArrayPool : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ByteArrayPool", typeof (ByteArrayPool));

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

		protected ByteArrayPool (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getBuf_I;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for the Java-to-managed getBuf callback, built on first request and then
		/// reused.
		/// </summary>
		static Delegate GetGetBuf_IHandler ()
		{
			if (cb_getBuf_I == null)
				cb_getBuf_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetBuf_I);
			return cb_getBuf_I;
		}

		/// <summary>
		/// Returns a new Java array filled from the managed GetBuf result, so Java gets a copy of
		/// any array a managed override returns, not that array itself.
		/// </summary>
		static IntPtr n_GetBuf_I (IntPtr jnienv, IntPtr native__this, int len)
		{
			global::Volley.Toolbox.ByteArrayPool __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ByteArrayPool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewArray (__this.GetBuf (len));
			return __ret;
		}

		static Delegate cb_returnBuf_arrayB;
		static Delegate GetReturnBuf_arrayBHandler ()
		{
			if (cb_returnBuf_arrayB == null)
				cb_returnBuf_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReturnBuf_arrayB);
			return cb_returnBuf_arrayB;
		}

		/// <summary>
		/// Java's buffer arrives as a managed copy. After ReturnBuf runs, its contents are written
		/// back into the Java array, so changes made by an override are visible to the Java caller.
		/// The write-back is skipped when the incoming buffer is null.
		/// </summary>
		static void n_ReturnBuf_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_buf)
		{
			global::Volley.Toolbox.ByteArrayPool __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ByteArrayPool> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] buf = (byte[]) JNIEnv.GetArray (native_buf, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.ReturnBuf (buf);
			if (buf != null)
				JNIEnv.CopyArray (buf, native_buf);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the static Java field BUF_COMPARATOR on each access and wraps it, taking over the
		/// local reference.
		/// </summary>
		[Register ("BUF_COMPARATOR")]
		protected static global::Java.Util.IComparator BufComparator {
			get {
				const string __id = "BUF_COMPARATOR.Ljava/util/Comparator;";
				return global::Java.Lang.Object.GetObject<global::Java.Util.IComparator>(_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register (".ctor", "(I)V", "")]
		public unsafe ByteArrayPool (int sizeLimit) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// sizeLimit is passed unchanged to the Java constructor; no managed object crosses
			// here, so there is nothing to keep alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (sizeLimit);
			var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}

		[Register ("getBuf", "(I)[B", "GetGetBuf_IHandler")]
		public virtual unsafe byte[] GetBuf (int len)
		{
			const string __id = "getBuf.(I)[B";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (len);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The Java result is copied into a new managed byte[] and its local reference is
			// released, so writes to the returned array do not reach Java.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		[Register ("returnBuf", "([B)V", "GetReturnBuf_arrayBHandler")]
		public virtual unsafe void ReturnBuf (byte[] buf)
		{
			const string __id = "returnBuf.([B)V";
			// buf is copied into a fresh Java array for the call and copied back afterwards. If
			// the Java pool keeps the buffer, it keeps that Java copy rather than buf.
			IntPtr native_buf = JNIEnv.NewArray (buf);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_buf);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (buf != null) {
					JNIEnv.CopyArray (native_buf, buf);
					JNIEnv.DeleteLocalRef (native_buf);
				}
				GC.KeepAlive (buf);
			}
		}
	}
}
