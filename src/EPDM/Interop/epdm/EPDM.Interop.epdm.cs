/*
 * Declares the COM types a client uses to reach a PDM vault: it creates the vault through
 * EdmVault5, logs in with LoginAuto, checks IsLoggedIn and GetVersion, and lists views through
 * IEdmVault8.GetVaultViews. Variable and attribute lists are walked with IEdmPos5 positions that
 * are handed back into the matching GetNext call. The GUIDs and TypeIdentifier values must match
 * the vault's type library, because the runtime uses them to treat these local declarations as the
 * real COM types.
 */
namespace EPDM.Interop.epdm
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>
	/// No values are written, so the members count up from zero: None is 0 and Date is 5.
	/// Reordering the members would change the numbers passed across COM.
	/// </summary>
	[TypeIdentifier("5FA2C692-8393-4F31-9BDB-05E6F807D0D3", "EPDM.Interop.epdm.EdmVariableType")]
	public enum EdmVariableType
	{
		EdmVarType_None,
		EdmVarType_Text,
		EdmVarType_Int,
		EdmVarType_Float,
		EdmVarType_Bool,
		EdmVarType_Date
	}

	/// <summary>
	/// Sequential layout with Pack=4 and BSTR fields lets each array element returned by
	/// GetVaultViews line up with the native record, so field order and types must stay as they
	/// are.
	/// </summary>
	[TypeIdentifier("5FA2C692-8393-4F31-9BDB-05E6F807D0D3", "EPDM.Interop.epdm.EdmViewInfo"), Guid("E8ECB63C-55B3-4FFC-A3D6-1C303D9675B7"), StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct EdmViewInfo
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string mbsVaultName;
		[MarshalAs(UnmanagedType.BStr)]
		public string mbsViewID;
		[MarshalAs(UnmanagedType.BStr)]
		public string mbsVaultID;
		[MarshalAs(UnmanagedType.BStr)]
		public string mbsPath;
		/// <summary>
		/// This is a 16-bit number, not a bool, so test it against zero.
		/// </summary>
		public short mbLoggedIn;
	}

	/// <summary>
	/// An empty base that attributes, users and variables derive from, so any of them can be held
	/// as IEdmObject5.
	/// </summary>
	[ComImport, Guid("0FD6C5A4-2B1B-4A8E-9C3F-8B6A1E3D2C10"), TypeIdentifier]
	public interface IEdmObject5
	{
	}

	[ComImport, Guid("6B0E4C2D-9A3F-4E51-8D27-3C1F0A9B7E64"), TypeIdentifier]
	public interface IEdmVault7 : IEdmVault5
	{
	}

	/// <summary>
	/// The creatable vault object; <c>new EdmVault5()</c> makes its CoClass, the PDM client stand-in
	/// in stubs/EPDM.
	/// </summary>
	[ComImport, Guid("3D8E1F20-7C45-4B9A-A6E2-5F0B9C4D1A77"), CoClass(typeof(EdmVault5Class))]
	public interface EdmVault5 : IEdmVault5
	{
	}

	[ComImport, Guid("E2FD98F4-2DF8-48AB-8E4F-4BBD6040FA30"), TypeIdentifier]
	public interface IEdmAttribute5 : IEdmObject5
	{
		[DispId(4)]
		string Name { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(7)]
		string BlockName { [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(8)]
		string Extensions { [DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}

	[ComImport, Guid("31732F6B-3B90-44D2-BBC4-4B009A607524"), TypeIdentifier]
	public interface IEdmPos5
	{
		[DispId(1)]
		bool IsNull { [DispId(1)] get; }
	}

	[ComImport, Guid("9F0EDBAF-8E2E-498A-8C7C-D335F275EDEE"), TypeIdentifier]
	public interface IEdmUser5 : IEdmObject5
	{
		[DispId(4)]
		string Name { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(8)]
		bool IsLoggedIn { [DispId(8)] get; }
	}

	[ComImport, Guid("C1838CD4-4DBB-4926-965A-BE5F1ADB2544"), TypeIdentifier]
	public interface IEdmUserMgr5
	{
		[DispId(4)]
		IEdmUser5 GetLoggedInUser();
	}

	[ComImport, TypeIdentifier, Guid("E0BF2F46-4C4D-498B-92C0-B26EEBD34E64")]
	public interface IEdmVariable5 : IEdmObject5
	{
		[DispId(1)]
		int ID { [DispId(1)] get; }
		[DispId(4)]
		string Name { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(7)]
		int Flags { [DispId(7)] get; }
		[DispId(8)]
		EdmVariableType VariableType { [DispId(8)] get; }
		/// <summary>
		/// Starts an attribute walk filtered by file extension; pass the returned position to
		/// GetNextAttribute.
		/// </summary>
		[DispId(9)]
		IEdmPos5 GetFirstAttributePosition([In, MarshalAs(UnmanagedType.BStr)] string bsFileExtension);
		[DispId(10)]
		IEdmAttribute5 GetNextAttribute([In, MarshalAs(UnmanagedType.Interface)] IEdmPos5 poPos);
	}

	[ComImport, TypeIdentifier, Guid("0A13B4DD-005C-4E78-A674-3CEFBA12A0F6")]
	public interface IEdmVariableMgr5
	{
		/// <summary>
		/// Returns the first position; pass it to GetNextVariable repeatedly and stop when IsNull
		/// is true.
		/// </summary>
		[DispId(2)]
		IEdmPos5 GetFirstVariablePosition();
		[DispId(3)]
		IEdmVariable5 GetNextVariable([In, MarshalAs(UnmanagedType.Interface)] IEdmPos5 poPos);
	}

	[ComImport, Guid("7E2157DC-5722-4990-8059-35556F1C9B85"), TypeIdentifier]
	public interface IEdmVariableMgr6 : IEdmVariableMgr5
	{
		/// <summary>
		/// Redeclared with the same DispIds because a ComImport interface's vtable does not include
		/// members of the interfaces it inherits.
		/// </summary>
		[DispId(2)]
		IEdmPos5 GetFirstVariablePosition();
		[DispId(3)]
		IEdmVariable5 GetNextVariable([In, MarshalAs(UnmanagedType.Interface)] IEdmPos5 poPos);
	}

	[ComImport, TypeIdentifier, Guid("11AD8C69-12EA-4C9D-B20B-8C6D43B735AC")]
	public interface IEdmVault5
	{
		/// <summary>
		/// hParentWnd is a 32-bit int, so a window handle must be narrowed to fit.
		/// </summary>
		[DispId(2)]
		void LoginAuto([In, MarshalAs(UnmanagedType.BStr)] string bsVaultName, [In] int hParentWnd);
		[DispId(3)]
		bool IsLoggedIn { [DispId(3)] get; }
		/// <summary>
		/// Both refs are filled in by the call with the major and minor numbers.
		/// </summary>
		[DispId(10)]
		void GetVersion([In, Out] ref int plMajor, [In, Out] ref int plMinor);
	}

	[ComImport, Guid("9658BBDE-11F6-46B8-9A0B-06786D63B5C3"), TypeIdentifier]
	public interface IEdmVault8 : IEdmVault7
	{
		/// <summary>
		/// Redeclared here for the same vtable reason as in IEdmVariableMgr6.
		/// </summary>
		[DispId(3)]
		bool IsLoggedIn { [DispId(3)] get; }
		[DispId(10)]
		void GetVersion([In, Out] ref int plMajor, [In, Out] ref int plMinor);
		[DispId(30)]
		void GetVaultViews(out EdmViewInfo[] ppoRetViews, [In] bool bOnlyLoggedIn);
	}
}
