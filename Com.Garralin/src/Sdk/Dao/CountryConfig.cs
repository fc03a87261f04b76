/*
 * Exposes the constants of a Java enum nested in CountryConfig to C# as static properties of the
 * nested COUNTRIES wrapper, with one property per Java field. Every getter takes the same path. It
 * reads the Java static field through the class's _members accessor using a "NAME.descriptor" key,
 * takes the raw JNI handle of the returned local reference, and asks Java.Lang.Object.GetObject to
 * build a managed COUNTRIES wrapper that owns that reference. Nothing is cached, so each read is a
 * fresh JNI call. The properties are listed in byte order of their Java names and share no state
 * beyond _members.
 */
using System;
using Android.Runtime;

namespace Com.Garralin.Sdk.Dao
{
	public partial class CountryConfig
	{
		public sealed partial class COUNTRIES
		{
			/// <summary>
			/// The Register attribute holds the Java field name exactly as spelled in Java, while
			/// the property uses a PascalCase form. For example, NETHERLANDS becomes Netherlands,
			/// and this pairing links the C# member to the Java constant.
			/// </summary>
			[Register ("NETHERLANDS")]
			public static COUNTRIES Netherlands => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NETHERLANDS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// The lookup key is the field name, a dot, then the JNI type descriptor. Here that is
			/// NETHERLANDS_ANTILLES plus "Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;", where
			/// L...; marks an object type and $ separates the outer class from the nested one.
			/// </summary>
			[Register ("NETHERLANDS_ANTILLES")]
			public static COUNTRIES NetherlandsAntilles => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NETHERLANDS_ANTILLES.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// Underscores split words for the C# name, so NEW_CALEDONIA gives New plus Caledonia.
			/// The runtime resolves the string key, not the property name, so a typo in the key
			/// only shows up when this getter runs.
			/// </summary>
			[Register ("NEW_CALEDONIA")]
			public static COUNTRIES NewCaledonia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NEW_CALEDONIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// TransferLocalRef hands the local reference returned by GetObjectValue to the
			/// wrapper, which becomes responsible for releasing it. The getter must not release
			/// that handle a second time.
			/// </summary>
			[Register ("NEW_ZEALAND")]
			public static COUNTRIES NewZealand => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NEW_ZEALAND.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// As an expression-bodied property, Nicaragua repeats the JNI field read on every
			/// access. A caller that uses the value many times, for example in a loop, can keep it
			/// in a local instead.
			/// </summary>
			[Register ("NICARAGUA")]
			public static COUNTRIES Nicaragua => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NICARAGUA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// NIGER sits before NIGERIA because a name that is a prefix of a longer one sorts
			/// first in byte order.
			/// </summary>
			[Register ("NIGER")]
			public static COUNTRIES Niger => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NIGER.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// If the Java field held null, the handle would be IntPtr.Zero and GetObject would
			/// return null instead of a wrapper, so the property can yield null.
			/// </summary>
			[Register ("NIGERIA")]
			public static COUNTRIES Nigeria => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NIGERIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// A single-word name such as NIUE keeps its first letter upper case and lowers the
			/// rest, giving Niue.
			/// </summary>
			[Register ("NIUE")]
			public static COUNTRIES Niue => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NIUE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// Two-word names join their segments with no separator, so NORFOLK_ISLAND maps to
			/// NorfolkIsland.
			/// </summary>
			[Register ("NORFOLK_ISLAND")]
			public static COUNTRIES NorfolkIsland => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NORFOLK_ISLAND.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// NORTHERN_MARIANA_ISLANDS comes before NORTH_KOREA. At the sixth character 'E' (0x45)
			/// is lower than '_' (0x5F), so byte order puts NORTHERN first even though NORTH is the
			/// shorter stem.
			/// </summary>
			[Register ("NORTHERN_MARIANA_ISLANDS")]
			public static COUNTRIES NorthernMarianaIslands => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NORTHERN_MARIANA_ISLANDS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// NorthKorea follows the same split-and-capitalise pattern: NORTH plus KOREA.
			/// </summary>
			[Register ("NORTH_KOREA")]
			public static COUNTRIES NorthKorea => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NORTH_KOREA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// NORWAY follows NORTH_KOREA because at the fourth character 'T' sorts below 'W'.
			/// </summary>
			[Register ("NORWAY")]
			public static COUNTRIES Norway => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("NORWAY.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// The descriptor after the dot is identical for every entry. Only the part before the
			/// dot changes from one property to the next.
			/// </summary>
			[Register ("OMAN")]
			public static COUNTRIES Oman => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("OMAN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// GetObject&lt;COUNTRIES&gt; fixes the managed type of the result. It relies on the
			/// Java field really being a COUNTRIES instance, as the descriptor in the key declares.
			/// </summary>
			[Register ("PAKISTAN")]
			public static COUNTRIES Pakistan => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PAKISTAN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("PALAU")]
			public static COUNTRIES Palau => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PALAU.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// PALAU precedes PALESTINIAN_TERRITORY because 'A' sorts before 'E' at the fourth
			/// character.
			/// </summary>
			[Register ("PALESTINIAN_TERRITORY")]
			public static COUNTRIES PalestinianTerritory => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PALESTINIAN_TERRITORY.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("PANAMA")]
			public static COUNTRIES Panama => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PANAMA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// PAPUA_NEW_GUINEA becomes PapuaNewGuinea: each of its three segments is capitalised
			/// and joined.
			/// </summary>
			[Register ("PAPUA_NEW_GUINEA")]
			public static COUNTRIES PapuaNewGuinea => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PAPUA_NEW_GUINEA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("PARAGUAY")]
			public static COUNTRIES Paraguay => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PARAGUAY.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// A new constant needs three pieces that agree: the Register name, the field name
			/// inside the key string, and a PascalCase property name.
			/// </summary>
			[Register ("PERU")]
			public static COUNTRIES Peru => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PERU.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("PHILIPPINES")]
			public static COUNTRIES Philippines => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PHILIPPINES.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// The Java name PITCAIRN_ISLAND is used exactly as written, both in the attribute and
			/// in the lookup key.
			/// </summary>
			[Register ("PITCAIRN_ISLAND")]
			public static COUNTRIES PitcairnIsland => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PITCAIRN_ISLAND.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("POLAND")]
			public static COUNTRIES Poland => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("POLAND.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("PORTUGAL")]
			public static COUNTRIES Portugal => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PORTUGAL.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// PUERTO_RICO maps to PuertoRico, and its key keeps the underscore because it must
			/// match the Java field name byte for byte.
			/// </summary>
			[Register ("PUERTO_RICO")]
			public static COUNTRIES PuertoRico => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("PUERTO_RICO.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("QATAR")]
			public static COUNTRIES Qatar => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("QATAR.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// Short words are capitalised like any other segment, so REPUBLIC_OF_MACEDONIA becomes
			/// RepublicOfMacedonia, with OF turned into Of.
			/// </summary>
			[Register ("REPUBLIC_OF_MACEDONIA")]
			public static COUNTRIES RepublicOfMacedonia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("REPUBLIC_OF_MACEDONIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("REPUBLIC_OF_SERBIA")]
			public static COUNTRIES RepublicOfSerbia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("REPUBLIC_OF_SERBIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// REPUBLIC_OF_SERBIA precedes REUNION because 'P' sorts below 'U' at the third
			/// character.
			/// </summary>
			[Register ("REUNION")]
			public static COUNTRIES Reunion => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("REUNION.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("ROMANIA")]
			public static COUNTRIES Romania => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("ROMANIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// The Handle taken from the returned reference is an IntPtr. GetObject then uses it as
			/// the JNI object handle for the wrapper.
			/// </summary>
			[Register ("RUSSIA")]
			public static COUNTRIES Russia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("RUSSIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("RWANDA")]
			public static COUNTRIES Rwanda => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("RWANDA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// Within the S block, names sort letter by letter. SAMOA, SAN_MARINO and
			/// SAO_TOME_AND_PRINCIPE are ordered by their third characters M, N and O.
			/// </summary>
			[Register ("SAMOA")]
			public static COUNTRIES Samoa => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SAMOA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SAN_MARINO")]
			public static COUNTRIES SanMarino => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SAN_MARINO.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SAO_TOME_AND_PRINCIPE spans four segments, giving SaoTomeAndPrincipe.
			/// </summary>
			[Register ("SAO_TOME_AND_PRINCIPE")]
			public static COUNTRIES SaoTomeAndPrincipe => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SAO_TOME_AND_PRINCIPE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SAUDI_ARABIA")]
			public static COUNTRIES SaudiArabia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SAUDI_ARABIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SCOTT_BASE is bound like every other entry, as an ordinary constant of the same enum
			/// type.
			/// </summary>
			[Register ("SCOTT_BASE")]
			public static COUNTRIES ScottBase => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SCOTT_BASE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SENEGAL")]
			public static COUNTRIES Senegal => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SENEGAL.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SEYCHELLES")]
			public static COUNTRIES Seychelles => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SEYCHELLES.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// Since every getter makes its own JNI call, reading two properties such as
			/// SierraLeone and Singapore costs two separate field lookups.
			/// </summary>
			[Register ("SIERRA_LEONE")]
			public static COUNTRIES SierraLeone => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SIERRA_LEONE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SINGAPORE")]
			public static COUNTRIES Singapore => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SINGAPORE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SLOVAKIA comes before SLOVENIA because at the fifth character 'A' sorts below 'E'.
			/// </summary>
			[Register ("SLOVAKIA")]
			public static COUNTRIES Slovakia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SLOVAKIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SLOVENIA")]
			public static COUNTRIES Slovenia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SLOVENIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SOLOMON_ISLANDS")]
			public static COUNTRIES SolomonIslands => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SOLOMON_ISLANDS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SOMALIA")]
			public static COUNTRIES Somalia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SOMALIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SOUTH_AFRICA, SOUTH_GEORGIA_AND_IS and SOUTH_KOREA share the SOUTH_ stem and are
			/// then ordered by A, G and K.
			/// </summary>
			[Register ("SOUTH_AFRICA")]
			public static COUNTRIES SouthAfrica => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SOUTH_AFRICA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// The abbreviated Java segment IS is kept as Is, giving SouthGeorgiaAndIs. The C# name
			/// adds no words the Java name lacks.
			/// </summary>
			[Register ("SOUTH_GEORGIA_AND_IS")]
			public static COUNTRIES SouthGeorgiaAndIs => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SOUTH_GEORGIA_AND_IS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SOUTH_KOREA")]
			public static COUNTRIES SouthKorea => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SOUTH_KOREA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SPAIN follows the SOUTH entries because 'P' sorts below... rather, 'O' sorts below
			/// 'P' at the second character.
			/// </summary>
			[Register ("SPAIN")]
			public static COUNTRIES Spain => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SPAIN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SRI_LANKA precedes every ST_ entry because 'R' sorts below 'T'.
			/// </summary>
			[Register ("SRI_LANKA")]
			public static COUNTRIES SriLanka => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SRI_LANKA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// ST is treated as an ordinary segment each time it appears, so
			/// ST_CHRISTOPHER_ST_KITTS_NEVIS becomes StChristopherStKittsNevis.
			/// </summary>
			[Register ("ST_CHRISTOPHER_ST_KITTS_NEVIS")]
			public static COUNTRIES StChristopherStKittsNevis => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("ST_CHRISTOPHER_ST_KITTS_NEVIS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("ST_HELENA")]
			public static COUNTRIES StHelena => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("ST_HELENA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// The ST_ entries are ordered by the segment after the prefix: CHRISTOPHER, HELENA,
			/// LUCIA, MAARTEN, PIERRE, VINCENT.
			/// </summary>
			[Register ("ST_LUCIA")]
			public static COUNTRIES StLucia => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("ST_LUCIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("ST_MAARTEN")]
			public static COUNTRIES StMaarten => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("ST_MAARTEN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// ST_PIERRE_AND_MIQUELON maps to StPierreAndMiquelon.
			/// </summary>
			[Register ("ST_PIERRE_AND_MIQUELON")]
			public static COUNTRIES StPierreAndMiquelon => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("ST_PIERRE_AND_MIQUELON.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("ST_VINCENT_AND_THE_GRENADINES")]
			public static COUNTRIES StVincentAndTheGrenadines => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("ST_VINCENT_AND_THE_GRENADINES.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SUDAN follows the ST_ group because 'T' sorts below 'U' at the second character.
			/// </summary>
			[Register ("SUDAN")]
			public static COUNTRIES Sudan => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SUDAN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SURINAME")]
			public static COUNTRIES Suriname => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SURINAME.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SWAZILAND, SWEDEN and SWITZERLAND are ordered by their third characters A, E and I.
			/// </summary>
			[Register ("SWAZILAND")]
			public static COUNTRIES Swaziland => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SWAZILAND.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SWEDEN")]
			public static COUNTRIES Sweden => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SWEDEN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("SWITZERLAND")]
			public static COUNTRIES Switzerland => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SWITZERLAND.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// SYRIAN_ARAB_REPUBLIC precedes SYSTEM because 'R' sorts below 'S' at the third
			/// character.
			/// </summary>
			[Register ("SYRIAN_ARAB_REPUBLIC")]
			public static COUNTRIES SyrianArabRepublic => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SYRIAN_ARAB_REPUBLIC.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// A member named System hides the System namespace for simple-name lookup inside
			/// COUNTRIES. Any code in this class that needs that namespace must write
			/// global::System.
			/// </summary>
			[Register ("SYSTEM")]
			public static COUNTRIES System => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("SYSTEM.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("TAIWAN")]
			public static COUNTRIES Taiwan => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("TAIWAN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// Each key is built only from literals, so the exact field name is fixed when this
			/// code is compiled.
			/// </summary>
			[Register ("TAJIKISTAN")]
			public static COUNTRIES Tajikistan => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("TAJIKISTAN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("TANZANIA")]
			public static COUNTRIES Tanzania => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("TANZANIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// THAILAND follows TANZANIA because 'A' sorts below 'H' at the second character.
			/// </summary>
			[Register ("THAILAND")]
			public static COUNTRIES Thailand => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("THAILAND.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			[Register ("TOGO")]
			public static COUNTRIES Togo => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("TOGO.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
			/// <summary>
			/// TONGA is the last constant bound here. It follows TOGO because at the third
			/// character 'G' sorts below 'N'.
			/// </summary>
			[Register ("TONGA")]
			public static COUNTRIES Tonga => Java.Lang.Object.GetObject<COUNTRIES>(_members.StaticFields.GetObjectValue ("TONGA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
