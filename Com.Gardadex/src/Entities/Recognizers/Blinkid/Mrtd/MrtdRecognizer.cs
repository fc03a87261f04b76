/*
 * Binds the Java MrtdRecognizer class for managed code. None of its settings are stored on the
 * managed side: each property and method forwards to the Java method with the same name through a
 * nonvirtual call, and the Java object holds all the state. The public constructor creates that
 * Java object, while the internal one wraps an object that already exists. Calls that return
 * objects or arrays take ownership of the local reference Java hands back. Setters that pass
 * managed objects keep them reachable until the Java call returns. The nested Result class exposes
 * what a recognition produced through getters that follow the same pattern.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Com.Gardadex.Entities.Recognizers.Templating;
using Com.Gardadex.Entities.Detectors.Quad.Mrtd;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd
{
    [Register ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdRecognizer", DoNotGenerateAcw=true)]
    public sealed class MrtdRecognizer : TemplatingRecognizer, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Dpi.IFullDocumentImageDpiOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Encode.IEncodeFullDocumentImagesOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions, global::Com.Gardadex.Entities.Settings.IGlareDetectorOptions
    {
        /// <summary>
        /// Every call resolves its method ID through this field using "name.signature" keys, so
        /// each key string must match the Java declaration exactly.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdRecognizer", typeof (MrtdRecognizer));

        [Register ("CREATOR")]
        public static global::Android.OS.IParcelableCreator Creator {
            get {
                // Reads the static CREATOR field again on each access instead of caching it; the
                // wrapper takes ownership of the returned local reference.
                var __v = _members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;");
                return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            // Unlike an interface invoker, this uses the declared Java class directly and needs no
            // per-instance class lookup.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; it creates nothing and does no type check.
        /// </summary>
        internal MrtdRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe MrtdRecognizer() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
             // If the base constructor already attached a Java object, creating another one would
             // leave this wrapper with two peers, so it returns early.
             if (this.Handle != IntPtr.Zero)
                     return;
                // Order matters: the Java object is created with its no-argument constructor,
                // SetHandle takes ownership of the local reference, and only then does
                // FinishCreateInstance complete the pairing with this wrapper.
                var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        
        }

        public unsafe bool AllowSpecialCharacters {
            [Register ("isAllowSpecialCharacters", "()Z", "")]
            get {
                // The nonvirtual call runs MrtdRecognizer's own Java method, whatever the dynamic
                // Java type is.
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isAllowSpecialCharacters.()Z", this, null);
            }
            [Register ("setAllowSpecialCharacters", "(Z)V", "")]
            set {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAllowSpecialCharacters.(Z)V", this, __args);
            }
        }

        public unsafe bool AllowUnparsedResults {
            [Register ("isAllowUnparsedResults", "()Z", "")]
            get {
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isAllowUnparsedResults.()Z", this, null);
            }
            [Register ("setAllowUnparsedResults", "(Z)V", "")]
            set {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAllowUnparsedResults.(Z)V", this, __args);
            }
        }

        public unsafe bool AllowUnverifiedResults {
            [Register ("isAllowUnverifiedResults", "()Z", "")]
            get {
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isAllowUnverifiedResults.()Z", this, null);
            }
            [Register ("setAllowUnverifiedResults", "(Z)V", "")]
            set {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAllowUnverifiedResults.(Z)V", this, __args);
            }
        }

        /// <summary>
        /// The DPI value goes to Java unchanged; no range check happens on this side.
        /// </summary>
        public unsafe int FullDocumentImageDpi {
            [Register ("getFullDocumentImageDpi", "()I", "")]
            get {
                return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getFullDocumentImageDpi.()I", this, null);
            }
            [Register ("setFullDocumentImageDpi", "(I)V", "")]
            set {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setFullDocumentImageDpi.(I)V", this, __args);
            }
        }

        public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors FullDocumentImageExtensionFactors {
            [Register ("getFullDocumentImageExtensionFactors", "()Lcom/gardadex/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;", "")]
            get {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFullDocumentImageExtensionFactors.()Lcom/gardadex/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;", this, null);
                return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setFullDocumentImageExtensionFactors", "(Lcom/gardadex/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V", "")]
            set {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null value is passed as a Java null, which the Java setter receives as
                    // such.
                    __args[0] = new JniArgumentValue (value == null ? IntPtr.Zero : value.Handle);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setFullDocumentImageExtensionFactors.(Lcom/gardadex/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V", this, __args);
                } finally {
                    // Only the raw handle crosses into Java, so the value is kept alive until the
                    // call returns to stop it being finalized during the call.
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        [Register ("getSpecifications", "()[Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;", "")]
        public unsafe MrtdSpecification[] GetSpecifications ()
        {
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getSpecifications.()[Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;", this, null);
            // Copies the Java array into a new managed array of MrtdSpecification wrappers and
            // frees the returned local reference.
            return (MrtdSpecification[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (MrtdSpecification));
        }

        [Register("setDetectGlare", "(Z)V", "")]
        public override sealed unsafe void SetDetectGlare(global::System.Boolean p0)
        {
            const string __id = "setDetectGlare.(Z)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                    // Forwards to Java setDetectGlare; the sealed override keeps the glare option
                    // contract from the base class bound to this single Java call.
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
            }
            finally
            {
            }
        }

        [Register ("setEncodeFullDocumentImage", "(Z)V", "")]
        public unsafe void SetEncodeFullDocumentImage (bool p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setEncodeFullDocumentImage.(Z)V", this, __args);
        }

        [Register ("setMRZFilter", "(Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzFilter;)V", "")]
        public unsafe void SetMRZFilter (IMrzFilter p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // The interface is cast to Java.Lang.Object to get a handle, so an IMrzFilter that
                // does not derive from Java.Lang.Object makes this cast throw
                // InvalidCastException.
                __args[0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setMRZFilter.(Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzFilter;)V", this, __args);
            } finally {
                // Keeps the filter reachable until Java has stored its reference; after that, the
                // Java side holds the filter.
                global::System.GC.KeepAlive (p0);
            }
        }

        [Register ("setReturnFullDocumentImage", "(Z)V", "")]
        public unsafe void SetReturnFullDocumentImage (bool p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setReturnFullDocumentImage.(Z)V", this, __args);
        }

        [Register ("setSpecifications", "([Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;)V", "")]
        public unsafe void SetSpecifications (params MrtdSpecification[] p0)
        {
            // Builds a Java array from the managed elements; because of params, callers may pass
            // specifications individually or as one array.
            IntPtr native_p0 = JNIEnv.NewArray<MrtdSpecification> (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSpecifications.([Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;)V", this, __args);
            } finally {
                // The cleanup runs only for a non-null p0; first the Java array's elements are
                // copied back into p0 so it mirrors Java's contents, then the local array
                // reference is freed.
                if (p0 != null) {
                    JNIEnv.CopyArray<MrtdSpecification> (native_p0, p0);
                    JNIEnv.DeleteLocalRef (native_p0);
                    global::System.GC.KeepAlive (p0);
                }
            }
        }

        [Register ("shouldDetectGlare", "()Z", "")]
        public override sealed unsafe bool ShouldDetectGlare ()
        {
            // Reads the glare flag from the Java object, which is the value last set through
            // SetDetectGlare.
            return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("shouldDetectGlare.()Z", this, null);
        }

        [Register ("shouldEncodeFullDocumentImage", "()Z", "")]
        public unsafe bool ShouldEncodeFullDocumentImage ()
        {
            // Reads the Java flag written by SetEncodeFullDocumentImage.
            return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("shouldEncodeFullDocumentImage.()Z", this, null);
        }

        [Register ("shouldReturnFullDocumentImage", "()Z", "")]
        public unsafe bool ShouldReturnFullDocumentImage ()
        {
            // Reads the Java flag written by SetReturnFullDocumentImage.
            return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("shouldReturnFullDocumentImage.()Z", this, null);
        }

        [Register("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
        public override sealed unsafe void WriteToParcel(Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] Android.OS.ParcelableWriteFlags p1)
        {
            const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // The flags enum is narrowed to its int value for the JNI argument.
                __args[1] = new JniArgumentValue((int) p1);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // The parcel is kept alive until Java has finished writing into it through the raw
                // handle.
                global::System.GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Holds the output of a recognition; every getter asks the Java Result object, so values
        /// reflect its current state.
        /// </summary>
        [global::Android.Runtime.Register("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdRecognizer$Result", DoNotGenerateAcw=true)]
        public sealed class Result : global::Com.Gardadex.Entities.Recognizers.Templating.TemplatingRecognizer.Result, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult.IEncodedFullDocumentImageResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult.IFullDocumentImageResult {

		/// <summary>
		/// This field hides the outer class's _members inside Result, so Result's calls resolve
		/// against the MrtdRecognizer$Result Java class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdRecognizer$Result", typeof (Result));

		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				var __v = _members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;");
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Result (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}


		public unsafe global::Com.Gardadex.Image.Image FullDocumentImage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdRecognizer.Result']/method[@name='getFullDocumentImage' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFullDocumentImage", "()Lcom/gardadex/image/Image;", "")]
			get {
				// Returns a wrapper for the Java Image; the wrapper owns the returned local
				// reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFullDocumentImage.()Lcom/gardadex/image/Image;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Image.Image> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Gardadex.Results.Ocr.OcrResult MrzOcrResult {
			[Register ("getMrzOcrResult", "()Lcom/gardadex/results/ocr/OcrResult;", "")]
			get {
				// Exposes the Java OCR result as a wrapper that owns the returned local reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getMrzOcrResult.()Lcom/gardadex/results/ocr/OcrResult;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrzResult MrzResult {
			[Register ("getMrzResult", "()Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzResult;", "")]
			get {
				// The same MrzResult type that IMrzFilter.MrzFilter receives.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getMrzResult.()Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzResult;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrzResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdRecognizer.Result']/method[@name='getEncodedFullDocumentImage' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getEncodedFullDocumentImage", "()[B", "")]
		public unsafe byte[] GetEncodedFullDocumentImage ()
		{
			const string __id = "getEncodedFullDocumentImage.()[B";

			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Copies the Java byte array into a new managed byte[] and frees the local
				// reference.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdRecognizer.Result']/method[@name='toString' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "")]
		public override sealed unsafe string ToString ()
		{
			const string __id = "toString.()Ljava/lang/String;";

			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Delegates to the Java toString and converts the Java string into a managed
				// string, taking ownership of the local reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
    }
}
