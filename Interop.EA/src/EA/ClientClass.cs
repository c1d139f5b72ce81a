/*
 * Wraps a native client object with two dispatch calls. Update returns a bool, and GetLastError
 * returns text marshalled from a BSTR.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace EA
{
	[Guid("DBFC9964-9F71-45AF-99C8-FADE2AFE5599")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ClientClass : Client, IDualClient
	{
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Update();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLastError();
	}
}
