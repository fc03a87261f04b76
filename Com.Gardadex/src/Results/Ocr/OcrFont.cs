/*
 * Exposes the constants of a Java enum to C# so managed code can pass and receive them across JNI.
 * Each static property reads one static field of the Java class through the shared _members table
 * and wraps the returned local reference in a managed OcrFont. ValueOf and Values call the enum's
 * static methods through the same table. _members is built once during type initialization, before
 * any property or method here runs, and the JniPeerMembers and Threshold overrides point the
 * inherited Java.Lang.Object machinery at it. Instances are not created by managed code directly;
 * they arrive through these lookups or from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Results.Ocr {
	/// <summary>
	/// Maps this type to an existing Java class. DoNotGenerateAcw set to true means no Java
	/// callable wrapper is produced for it, because the Java enum already exists and Java never
	/// needs to call into a managed subclass. The class is sealed because a Java enum cannot be
	/// extended from outside.
	/// </summary>
	[global::Android.Runtime.Register ("com/gardadex/results/ocr/OcrFont", DoNotGenerateAcw=true)]
	public sealed class OcrFont : global::Java.Lang.Enum {
		/// <summary>
		/// The Register name ties this property to the Java static field of the same name. When
		/// adding or renaming a constant, the Register name, the field key passed to GetObjectValue
		/// and the Java field must all agree.
		/// </summary>
		[Register ("OCR_FONT_AKZIDENZ_GROTESK")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontAkzidenzGrotesk {
			get {
				// GetObjectValue finds the field by its key and returns a local JNI reference to
				// the constant. The key is the field name, a dot, and the field's JNI type
				// signature, which is L, the slash-separated class name, and a semicolon.
				// TransferLocalRef hands that reference to GetObject, which wraps it in an OcrFont
				// and takes over releasing the local reference, so the caller has nothing to free.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_AKZIDENZ_GROTESK.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ANTONIO_REGULAR")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontAntonioRegular {
			get {
				// Every property here follows the same two steps, and nothing is cached on the
				// managed side, so each read crosses JNI again. In a loop that tests many items
				// against one constant, read the property once into a local.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ANTONIO_REGULAR.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ANY")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontAny {
			get {
				// The property name is the Java field name in Pascal case with underscores
				// dropped. For example, OCR_FONT_ANY splits into OCR, FONT and ANY, which become
				// Ocr, Font and Any, giving OcrFontAny.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ANY.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ARABIC_NILE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontArabicNile {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ARABIC_NILE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ARIAL")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontArial {
			get {
				// If the key string has a typo, or the Java field's type differs from the
				// signature in the key, the field lookup fails and this getter throws instead of
				// returning a value. Nothing checks the key at build time, so such a mistake shows
				// up only when the property is first read.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ARIAL.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ARIAL_BLACK")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontArialBlack {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ARIAL_BLACK.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ARNHEM")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontArnhem {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ARNHEM.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_AVANT_GARDE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontAvantGarde {
			get {
				// The first read of any constant makes the JVM initialize the Java class if that
				// has not happened yet. As a result, the first call can be slower than later ones.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_AVANT_GARDE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_BEMBO")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontBembo {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_BEMBO.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_BODONI")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontBodoni {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_BODONI.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_CALIBRI")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCalibri {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_CALIBRI.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_CALIBRI_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCalibriBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_CALIBRI_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_CHAINPRINTER")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontChainprinter {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_CHAINPRINTER.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_COMIC_SANS")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontComicSans {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_COMIC_SANS.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_CONCERTO_ROUNDED_SG")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontConcertoRoundedSg {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_CONCERTO_ROUNDED_SG.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_CORPORATE_LIGHT")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCorporateLight {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_CORPORATE_LIGHT.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_COURIER")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCourier {
			get {
				// The wrapper only holds a reference to the Java constant. Passing it back to a
				// bound Java method therefore hands Java the very same enum object that the static
				// field holds.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_COURIER.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_COURIER_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCourierBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_COURIER_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_COURIER_CONDENSED")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCourierCondensed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_COURIER_CONDENSED.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_COURIER_MEDIUM_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCourierMediumBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_COURIER_MEDIUM_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_COURIER_NEW_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCourierNewBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_COURIER_NEW_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_COURIER_NEW_CE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontCourierNewCe {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_COURIER_NEW_CE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_DEJAVU_SANS_MONO")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontDejavuSansMono {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_DEJAVU_SANS_MONO.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_DIN")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontDin {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_DIN.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_EUROPA_GROTESK_NO_2_SB_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontEuropaGroteskNo2SbBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_EUROPA_GROTESK_NO_2_SB_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_EUROPA_GRO_SB")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontEuropaGroSb {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_EUROPA_GRO_SB.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_EUROPA_GRO_SB_LIGHT")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontEuropaGroSbLight {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_EUROPA_GRO_SB_LIGHT.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_EUROSTILE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontEurostile {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_EUROSTILE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_F25_BANK_PRINTER_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontF25BankPrinterBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_F25_BANK_PRINTER_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_FE_SCHRIFT")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontFeSchrift {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_FE_SCHRIFT.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_FRANKLIN_GOTHIC")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontFranklinGothic {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_FRANKLIN_GOTHIC.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_FRUTIGER")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontFrutiger {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_FRUTIGER.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_FUTURA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontFutura {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_FUTURA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_FUTURA_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontFuturaBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_FUTURA_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_GARAMOND")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontGaramond {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_GARAMOND.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_GEORGIA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontGeorgia {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_GEORGIA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_GILL_SANS")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontGillSans {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_GILL_SANS.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_HANDWRITTEN")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontHandwritten {
			get {
				// Calling Name(), which OcrFont inherits from Java.Lang.Enum, on the value
				// returned here gives "OCR_FONT_HANDWRITTEN". That is exactly the text ValueOf
				// accepts to get this constant back, so Name() and ValueOf round-trip.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_HANDWRITTEN.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_HELVETICA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontHelvetica {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_HELVETICA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_HELVETICA_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontHelveticaBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_HELVETICA_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_HELVETICA_CONDENSED_LIGHT")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontHelveticaCondensedLight {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_HELVETICA_CONDENSED_LIGHT.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_HYPERMARKET")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontHypermarket {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_HYPERMARKET.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_INTERSTATE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontInterstate {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_INTERSTATE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_LATIN_MODERN")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontLatinModern {
			get {
				// Disposing a returned wrapper releases only the managed side's reference. The
				// Java constant stays reachable through its static field, so reading the property
				// again still works.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_LATIN_MODERN.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_LATIN_MODERN_ITALIC")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontLatinModernItalic {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_LATIN_MODERN_ITALIC.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_LETTER_GOTHIC")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontLetterGothic {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_LETTER_GOTHIC.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_LUCIDA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontLucida {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_LUCIDA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_LUCIDA_SANS")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontLucidaSans {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_LUCIDA_SANS.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_MATRIX")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontMatrix {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_MATRIX.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_META")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontMeta {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_META.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_MICR")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontMicr {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_MICR.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_MINION")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontMinion {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_MINION.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_OCRA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontOcra {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_OCRA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_OCRB")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontOcrb {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_OCRB.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_OFFICINA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontOfficina {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_OFFICINA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_OPTIMA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontOptima {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_OPTIMA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_PRINTF")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontPrintf {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_PRINTF.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ROCKWELL")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontRockwell {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ROCKWELL.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ROTIS_SANS_SERIF")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontRotisSansSerif {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ROTIS_SANS_SERIF.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_ROTIS_SERIF")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontRotisSerif {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_ROTIS_SERIF.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_SABON")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontSabon {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_SABON.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_STONE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontStone {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_STONE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_SV_BASIC_MANUAL")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontSvBasicManual {
			get {
				// Each getter looks up only its own field. If a constant disappears from the Java
				// enum but its property stays here, only that property fails, and only when it is
				// read; the others keep working.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_SV_BASIC_MANUAL.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_TAHOMA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTahoma {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_TAHOMA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_TAHOMA_BOLD")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTahomaBold {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_TAHOMA_BOLD.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_TEX_GYRE_TERMES")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTexGyreTermes {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_TEX_GYRE_TERMES.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_TEX_GYRE_TERMES_ITALIC")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTexGyreTermesItalic {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_TEX_GYRE_TERMES_ITALIC.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_THESIS")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontThesis {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_THESIS.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_THE_SANS_MONO_CONDENSED_BLACK")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTheSansMonoCondensedBlack {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_THE_SANS_MONO_CONDENSED_BLACK.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_TICKET_DE_CAISSE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTicketDeCaisse {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_TICKET_DE_CAISSE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_TIMES_NEW_ROMAN")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTimesNewRoman {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_TIMES_NEW_ROMAN.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_TRAJAN")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTrajan {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_TRAJAN.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_TRINITE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontTrinite {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_TRINITE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_UKDL_LIGHT")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontUkdlLight {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_UKDL_LIGHT.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_UNIVERS")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontUnivers {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_UNIVERS.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_UNKNOWN")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontUnknown {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_UNKNOWN.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_UNKNOWN_MATH")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontUnknownMath {
			get {
				// The name conversion traced on a longer name: OCR_FONT_UNKNOWN_MATH splits into
				// OCR, FONT, UNKNOWN and MATH, which become Ocr, Font, Unknown and Math, giving
				// OcrFontUnknownMath. Digits stay in place, as in OcrFontF25BankPrinterBold.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_UNKNOWN_MATH.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_VERDANA")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontVerdana {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_VERDANA.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_VOLTAIRE")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontVoltaire {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_VOLTAIRE.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_WALBAUM")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontWalbaum {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_WALBAUM.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OCR_FONT_XITS_MATH")]
		public static global::Com.Gardadex.Results.Ocr.OcrFont OcrFontXitsMath {
			get {
				// The properties are listed in character order of their Java field names. That
				// order does not affect Ordinal(), which the Java side reports from its own
				// declaration.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont>(_members.StaticFields.GetObjectValue ("OCR_FONT_XITS_MATH.Lcom/gardadex/results/ocr/OcrFont;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Raw JNI handle of the Java class, for code that needs a jclass value. It is the global
		/// reference held by _members, so callers must not delete it, and it stays valid as long as
		/// _members holds it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the inherited Java.Lang.Object and Java.Lang.Enum members resolve fields and
		/// methods against com/gardadex/results/ocr/OcrFont instead of a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the same static table that the properties and methods use, so instance calls
			// and static lookups share one class reference.
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the Java.Lang.Object base which Java class and
		/// managed type this type maps to. Because the class is sealed, no managed subclass can
		/// report a different pair.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed side of the threshold pair, taken from the type that _members was built
		/// with, which is OcrFont itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// XAPeerMembers takes the JNI class name with slashes, not dots, together with the managed
		/// type. It serves the field and method lookups keyed by strings of the form
		/// name.signature. Being static readonly, it is built during type initialization, before
		/// any property above can use it, and every instance and thread shares it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/gardadex/results/ocr/OcrFont", typeof (OcrFont));

		/// <summary>
		/// The runtime calls this when wrapping a Java reference, such as the one GetObject
		/// receives in the getters above. The transfer value says whether the new wrapper takes
		/// over and releases the incoming reference. Because it is internal, code outside this
		/// assembly cannot wrap arbitrary handles as OcrFont, and C# cannot create new constants.
		/// </summary>
		internal OcrFont (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// Looks up a constant by its exact Java field name; the match is case-sensitive.
		/// ValueOf("OCR_FONT_ANY") succeeds, while ValueOf("ocr_font_any") matches nothing. For a
		/// name with no match, Java's enum valueOf throws IllegalArgumentException, which reaches
		/// the caller as a managed exception.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/gardadex/results/ocr/OcrFont;", "")]
		public static unsafe global::Com.Gardadex.Results.Ocr.OcrFont ValueOf (string p0)
		{
			// Creates a Java string local reference for the argument. It is not managed by the
			// runtime and must be freed by hand, which the finally block does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A single JNI argument slot on the stack. stackalloc avoids a heap allocation and
				// is the reason the method is unsafe. The slot holds only the handle, so native_p0
				// must stay valid until the call returns, and the try block ensures that.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The key is the Java method name, a dot, and its JNI signature: one String
				// parameter and an OcrFont return value. The call runs the Java static method and
				// returns a local reference to the matching constant.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/gardadex/results/ocr/OcrFont;", __args);
				// Wraps the result the same way the property getters do, taking ownership of the
				// local reference. ValueOf("OCR_FONT_ANY") therefore yields the same Java constant
				// as the OcrFontAny property.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Ocr.OcrFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs both on success and when Java throws, so a bad name does not leak the
				// argument's local reference. JNI allows only a limited number of local references
				// per frame, so leaks in a loop would add up.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns every constant of the Java enum as a managed array.
		/// </summary>
		[Register ("values", "()[Lcom/gardadex/results/ocr/OcrFont;", "")]
		public static unsafe global::Com.Gardadex.Results.Ocr.OcrFont[] Values ()
		{
			// values() builds a new Java array on every call. JNIEnv.GetArray copies it into a new
			// managed array, wraps each element as OcrFont, and takes ownership of the array's
			// local reference. Changing the returned C# array does not affect the Java enum or
			// later calls. The element order comes from the Java declaration, so it can differ
			// from the order of the properties above. Each call costs one JNI round trip plus one
			// wrap per element, so cache the result if it is used often.
			return (global::Com.Gardadex.Results.Ocr.OcrFont[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/gardadex/results/ocr/OcrFont;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Results.Ocr.OcrFont));
		}
	}
}
