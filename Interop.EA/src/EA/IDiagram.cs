/*
 * Declares a COM dispatch interface through which managed code reads and writes a diagram's
 * properties and calls its operations on an external automation object. No member has a managed
 * body: each accessor and method is marked InternalCall. Because the interface is dispatch-only,
 * the runtime sends every call through IDispatch::Invoke and picks the target by the member's
 * DispId. Scalar values cross the boundary as VARIANTs, typed here as object through MarshalAs
 * Struct, except for a few plain int properties. Related objects and collections come back as
 * IDispatch pointers wrapped in runtime callable wrappers. All state lives in the COM object
 * behind the wrapper, not in this declaration.
 */
namespace EA {
	
	
	/// <summary>
	/// The GUID is the interface identifier that ComImport requires. Casting a COM object to
	/// IDiagram makes the runtime call QueryInterface with this IID, so a wrong value makes the
	/// cast fail with InvalidCastException. The attributes that follow mark the interface as
	/// dispatch-only (InterfaceIsIDispatch) and flag it as hidden and dispatchable in type-library
	/// terms. As a result, call routing depends on DispIds rather than on vtable order.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("5CA5F213-6723-46A5-8DB8-054F086B9D26")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[global::System.Runtime.InteropServices.ComImport()]
	public interface IDiagram {
		
		/// <summary>
		/// DispId 1 is how the runtime finds this property on the server. Members are resolved by
		/// DispId, not by name or by their order in this file. Renaming the C# property therefore
		/// leaves calls unchanged, but changing the number sends every call to a different server
		/// member. The getter and setter share the number because IDispatch tells them apart with
		/// its property-get and property-put flags.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		int DiagramID {
			// InternalCall means there is no managed implementation. The runtime supplies the
			// transition into COM, so the body cannot be stepped into or changed in C#.
			[global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// An int setter needs no MarshalAs: the value goes out as a 32-bit integer VARIANT
			// (VT_I4) in a property-put call.
			[global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// PackageID and ParentID are plain int properties like DiagramID. Their values fit a
		/// signed 32-bit range in both directions and need no conversion after reading.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		int PackageID {
			[global::System.Runtime.InteropServices.DispIdAttribute(2)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(2)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		int ParentID {
			[global::System.Runtime.InteropServices.DispIdAttribute(3)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(3)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// This is the first of the many VARIANT-typed properties. MarshalAs Struct on the return
		/// and on the setter parameter makes the value a VARIANT. The getter therefore returns a
		/// boxed value whose runtime type the server chooses. For example, (string)d.Type throws
		/// InvalidCastException if the server returns anything other than a string, so check the
		/// type or convert first.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		object Type {
			[global::System.Runtime.InteropServices.DispIdAttribute(4)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			// On set, the runtime builds the VARIANT from the argument's runtime type: a string
			// becomes VT_BSTR and a boxed int becomes VT_I4. Any coercion to what the server
			// expects happens on the server side.
			[global::System.Runtime.InteropServices.DispIdAttribute(4)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// This follows the same VARIANT pattern as Type. Passing null to the setter sends an empty
		/// VARIANT (VT_EMPTY), which is not the same as an empty string.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		object Name {
			[global::System.Runtime.InteropServices.DispIdAttribute(5)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(5)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// Version and Author (DispIds 6 and 7) repeat the VARIANT get/put pattern. Each read is
		/// its own Invoke call and returns a new boxed value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		object Version {
			[global::System.Runtime.InteropServices.DispIdAttribute(6)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(6)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		object Author {
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// Because the value is typed as object, a C# bool passed here goes out as VT_BOOL while an
		/// int goes out as VT_I4. These are distinct VARIANT types, so the C# type chosen by the
		/// caller decides what the server receives.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		object ShowDetails {
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// Notes is a VARIANT like its neighbours. Nothing in this declaration limits the size or
		/// type of the value the server returns.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		object Notes {
			[global::System.Runtime.InteropServices.DispIdAttribute(9)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(9)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// Stereotype (DispId 10) is a separate dispatch member from StereotypeEx (DispId 33)
		/// further down. This interface does not link the two.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(10)]
		object Stereotype {
			[global::System.Runtime.InteropServices.DispIdAttribute(10)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(10)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// ShowPublic, ShowPrivate and ShowProtected take consecutive DispIds 11 to 13. Each is a
		/// separate dispatch call, so setting all three costs three Invoke round trips.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		object ShowPublic {
			[global::System.Runtime.InteropServices.DispIdAttribute(11)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(11)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		object ShowPrivate {
			[global::System.Runtime.InteropServices.DispIdAttribute(12)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(12)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(13)]
		object ShowProtected {
			[global::System.Runtime.InteropServices.DispIdAttribute(13)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(13)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// Orientation is another VARIANT property; read its value by runtime type rather than
		/// assuming one.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(14)]
		object Orientation {
			[global::System.Runtime.InteropServices.DispIdAttribute(14)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(14)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(15)]
		object cx {
			[global::System.Runtime.InteropServices.DispIdAttribute(15)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(15)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(16)]
		object cy {
			[global::System.Runtime.InteropServices.DispIdAttribute(16)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(16)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(17)]
		object Scale {
			[global::System.Runtime.InteropServices.DispIdAttribute(17)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(17)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// If the server stores a VT_DATE here, the runtime hands back a boxed System.DateTime. The
		/// declaration itself does not fix the type, so test it before casting.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(18)]
		object CreatedDate {
			[global::System.Runtime.InteropServices.DispIdAttribute(18)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(18)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// ModifiedDate follows the same rules as CreatedDate: a VARIANT whose concrete type must
		/// be checked before use.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(19)]
		object ModifiedDate {
			[global::System.Runtime.InteropServices.DispIdAttribute(19)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(19)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// HighlightImports and ShowPackageContents (DispIds 20 and 21) are VARIANT properties. A
		/// bool written to either goes out as VT_BOOL.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(20)]
		object HighlightImports {
			[global::System.Runtime.InteropServices.DispIdAttribute(20)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(20)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(21)]
		object ShowPackageContents {
			[global::System.Runtime.InteropServices.DispIdAttribute(21)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(21)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// ExtendedStyle (DispId 22) is separate from StyleEx (DispId 28) and from the ReadStyle
		/// and WriteStyle methods. Each name reaches its own DispId.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(22)]
		object ExtendedStyle {
			[global::System.Runtime.InteropServices.DispIdAttribute(22)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(22)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// IsLocked is a VARIANT read by its own dispatch call. Its value is whatever the server
		/// reports at that moment, and nothing here updates it when the lock methods below are
		/// called.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(23)]
		object IsLocked {
			[global::System.Runtime.InteropServices.DispIdAttribute(23)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(23)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// This is marshalled as a VARIANT, not as System.Guid. Do not cast the result to Guid;
		/// inspect its runtime type and parse it if needed before comparing identifiers.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(24)]
		object DiagramGUID {
			[global::System.Runtime.InteropServices.DispIdAttribute(24)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(24)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// Swimlanes (DispId 25) is a VARIANT property, while SwimlaneDef (DispId 37) further down
		/// is marshalled as IDispatch. The two are different members with different marshalling.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(25)]
		object Swimlanes {
			[global::System.Runtime.InteropServices.DispIdAttribute(25)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(25)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// Unlike the scalar properties, this one is marshalled as IDispatch. The getter returns a
		/// runtime callable wrapper around a COM object, which callers use through late binding or
		/// by casting to an interface the object supports. The wrapper keeps a COM reference alive
		/// until it is released, for example with Marshal.ReleaseComObject, or collected.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(26)]
		object DiagramObjects {
			[global::System.Runtime.InteropServices.DispIdAttribute(26)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(26)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}

		
		/// <summary>
		/// DiagramLinks (DispId 27) uses the same IDispatch marshalling as DiagramObjects. Reading
		/// it returns a wrapper, not a copied managed collection.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(27)]
		object DiagramLinks {
			[global::System.Runtime.InteropServices.DispIdAttribute(27)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(27)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}

		
		/// <summary>
		/// StyleEx is a VARIANT property at DispId 28. It is separate from WriteStyle and ReadStyle
		/// (DispIds 43 and 44), and this interface does not tie them together.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(28)]
		object StyleEx {
			[global::System.Runtime.InteropServices.DispIdAttribute(28)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(28)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// The DispId jumps from 28 to 31 because 29 and 30 belong to the Update and GetLastError
		/// methods below. Properties and methods share one DispId space, so any new member needs a
		/// number that is not yet used.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(31)]
		object SelectedObjects {
			[global::System.Runtime.InteropServices.DispIdAttribute(31)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(31)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}

		
		/// <summary>
		/// This is the only property typed with a named type rather than int or object. It has no
		/// MarshalAs, so the runtime applies that type's default marshalling. The property and its
		/// type share the name ObjectType, which C# allows; in the declaration the first ObjectType
		/// is the type.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(32)]
		ObjectType ObjectType {
			[global::System.Runtime.InteropServices.DispIdAttribute(32)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(32)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// StereotypeEx (DispId 33) is a VARIANT property that is independent of Stereotype (DispId
		/// 10).
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(33)]
		object StereotypeEx {
			[global::System.Runtime.InteropServices.DispIdAttribute(33)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(33)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// SelectedConnector returns an IDispatch wrapper, or C# null when the server returns a
		/// null pointer, so check it before use. DispId 35 is skipped here because ReorderMessages
		/// uses it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(34)]
		object SelectedConnector {
			[global::System.Runtime.InteropServices.DispIdAttribute(34)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(34)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}

		
		/// <summary>
		/// MetaType is a VARIANT property at DispId 36.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(36)]
		object MetaType {
			[global::System.Runtime.InteropServices.DispIdAttribute(36)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(36)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// SwimlaneDef is marshalled as IDispatch, so reading it gives an object wrapper rather
		/// than a scalar value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(37)]
		object SwimlaneDef {
			[global::System.Runtime.InteropServices.DispIdAttribute(37)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(37)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}

		
		/// <summary>
		/// This is declared with DispId 52, ahead of PageHeight (46) and PageWidth (47). The
		/// out-of-order numbers are harmless in a dispatch interface because each member is looked
		/// up by DispId, not by its position in the file.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(52)]
		object FilterElements {
			[global::System.Runtime.InteropServices.DispIdAttribute(52)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(52)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// PageHeight and PageWidth are plain ints. Unlike most neighbouring properties, their
		/// values need no type check or conversion after reading.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(46)]
		int PageHeight {
			[global::System.Runtime.InteropServices.DispIdAttribute(46)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(46)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		[global::System.Runtime.InteropServices.DispIdAttribute(47)]
		int PageWidth {
			[global::System.Runtime.InteropServices.DispIdAttribute(47)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(47)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		
		/// <summary>
		/// MousePoint is a VARIANT whose layout is fixed by the server, not by this declaration.
		/// Its DispId 53 follows FilterElements' 52.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(53)]
		object MousePoint {
			[global::System.Runtime.InteropServices.DispIdAttribute(53)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[global::System.Runtime.InteropServices.DispIdAttribute(53)]
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
			set;
		}

		
		/// <summary>
		/// Methods begin here. The PreserveSig flag keeps the declared bool return as written
		/// instead of expecting an HRESULT-shaped signature. The bool travels through the dispatch
		/// layer as a VARIANT_BOOL that the runtime converts to a C# bool.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(29)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool Update();
		
		/// <summary>
		/// The return is a VARIANT, so the caller gets a boxed value and should check its type
		/// before use. The method takes no arguments, so whatever it returns comes from the server
		/// object's own state at call time.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(30)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object GetLastError();
		
		/// <summary>
		/// ReorderMessages takes no arguments and returns nothing. Its effect can be seen only
		/// through other members read afterwards.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(35)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ReorderMessages();
		
		/// <summary>
		/// Both bools go out as VT_BOOL in the declared order. Dispatch arguments here are
		/// positional, so swapping ShowAsList and Persist in this declaration would silently swap
		/// what the server receives.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(38)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ShowAsElementList(
						bool ShowAsList, 
						bool Persist);
		
		/// <summary>
		/// ApplyUserLock (39), ReleaseUserLock (40) and ApplyGroupLock (41) each return a bool.
		/// Nothing in this interface orders calls among them, so any required sequence is kept only
		/// by the server.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(39)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool ApplyUserLock();
		
		/// <summary>
		/// ReleaseUserLock takes no arguments; its bool result is the only outcome this declaration
		/// exposes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(40)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool ReleaseUserLock();
		
		/// <summary>
		/// The group name goes out as a VARIANT. A C# string becomes VT_BSTR, while null becomes
		/// VT_EMPTY.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(41)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool ApplyGroupLock(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object aGroupName);
		
		/// <summary>
		/// The filename parameter is a VARIANT, not a string, so a C# string path is sent as
		/// VT_BSTR. The bool result is the only success indicator this declaration exposes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(42)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool SaveAsPDF(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object sFilename);
		
		/// <summary>
		/// Style and Value are both VARIANTs passed by position, Style first. A boxed int for Value
		/// is sent as VT_I4 and a string as VT_BSTR, so the same logical value can reach the server
		/// as different VARIANT types depending on the C# type used.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(43)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void WriteStyle(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Style, 
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
		
		/// <summary>
		/// ReadStyle takes the same kind of Style argument as WriteStyle and returns a VARIANT. The
		/// returned type is decided by the server, so convert it, for example with
		/// Convert.ToString, rather than unboxing it to a fixed type.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(44)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object ReadStyle(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Style);
		
		/// <summary>
		/// This takes an int and a VARIANT, in that order, and returns an IDispatch wrapper. A null
		/// pointer from the server comes back as C# null, so callers must check before using the
		/// result.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(45)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object GetDiagramObjectByID(
						int nID, 
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object sDUID);
		
		/// <summary>
		/// SaveImagePage takes six positional arguments: four ints, the filename as a VARIANT, then
		/// Flags as an int. The order X, Y, sizeX, sizeY must match the server's parameter order
		/// exactly, or the values land in the wrong slots with no compile error.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(48)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool SaveImagePage(
						int X, 
						int Y, 
						int sizeX, 
						int sizeY, 
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Filename, 
						int Flags);
		
		/// <summary>
		/// VirtualizeConnector takes four plain ints with no MarshalAs, each sent as VT_I4. This
		/// interface defines no constants for the action value, so the caller must supply the
		/// number the server expects.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(49)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool VirtualizeConnector(
						int connId, 
						int action, 
						int X, 
						int Y);
		
		/// <summary>
		/// VirtualizedEnd takes the same connId argument as VirtualizeConnector but returns an int
		/// rather than a bool.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(50)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int VirtualizedEnd(
						int connId);
		
		/// <summary>
		/// FindElementInDiagram takes a single int, declared with the name NewVal, and returns a
		/// bool.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(51)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool FindElementInDiagram(
						int NewVal);
		
		/// <summary>
		/// This takes and returns a VARIANT, so the shape of the coordinate value is fixed by the
		/// server, not by this declaration. HitTest below takes an xy argument of the same kind.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(54)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object TranslateToDiagramCoordinate(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object xy);
		
		/// <summary>
		/// The int parameter named Type has nothing to do with the Type property (DispId 4); it
		/// only names the second positional argument. The result is an IDispatch wrapper, or null
		/// when the server returns none.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(55)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object HitTest(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object xy, 
						int Type);
		
		/// <summary>
		/// GetElementByGrid has the same two-VARIANT signature as GetObjectByGrid and differs only
		/// in DispId (56 versus 57). Calling the wrong one compiles but reaches a different server
		/// member.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(56)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object GetElementByGrid(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object gridX, 
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object gridY);
		
		/// <summary>
		/// GetObjectByGrid passes gridX and gridY by position as VARIANTs; a C# int becomes VT_I4
		/// and a double becomes VT_R8.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(57)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object GetObjectByGrid(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object gridX, 
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object gridY);
		
		/// <summary>
		/// GetElementByName takes a name as a VARIANT argument and is a separate member from the
		/// Name property (DispId 5). It returns an IDispatch wrapper, or C# null when the server
		/// returns none.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(58)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		object GetElementByName(
						[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Name);
	}
}
