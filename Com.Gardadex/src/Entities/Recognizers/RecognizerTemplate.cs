/*
 * Wraps a Java recognizer template object, exposing a class-name constant and a no-argument
 * constructor that creates the matching Java object through JNI.
 */
using AndroidX.Fragment.App;
using Android.Net;
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Gardadex.Entities.Recognizers
{
    [global::Android.Runtime.Register("com/gardadex/entities/recognizers/RecognizerTemplate", DoNotGenerateAcw = true)]
    public class RecognizerTemplate : Java.Lang.Object
    {
        [global::Android.Runtime.Register("RECOGNIZER_CLASS_NAME")]
        public const string RecognizerClassName = "com.gardadex.entities.recognizers.Recognizer";

        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/recognizers/RecognizerTemplate", typeof(RecognizerTemplate));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object handle; the base class handles its ownership.
        /// </summary>
        protected RecognizerTemplate(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe RecognizerTemplate() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java object is created only when no handle is bound yet; the null argument pointer
            // matches the empty ()V signature.
            if (Handle != IntPtr.Zero)
                return;
            var reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
    }
}
