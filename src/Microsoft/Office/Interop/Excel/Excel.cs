/*
 * Declares the Excel automation types a program uses to start Excel, add or open a workbook, reach
 * sheets and ranges, write cells and formats, freeze panes in the active window, and then save and
 * close. Application is the entry point. Its Workbooks collection yields Workbook objects, and
 * their Sheets collection returns sheets as untyped IDispatch objects that callers cast to
 * Worksheet. Range and Window are dispinterfaces, so Excel resolves their members by DispId. Enum
 * members are passed to Excel as their explicit numbers.
 */
namespace Microsoft.Office.Interop.Excel
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>
	/// InterfaceIsIDispatch makes this a dispinterface. Every call goes through IDispatch by
	/// DispId, so the DispIds, not the member order, must match Excel's.
	/// </summary>
	[ComImport, TypeIdentifier, Guid("00020846-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface Range : IEnumerable
	{
		/// <summary>
		/// If Operator is omitted it becomes xlAnd (1) through DefaultParameterValue, and other
		/// omitted arguments go across as missing. For example, AutoFilter(1, "x") sends Field 1,
		/// Criteria1 "x" and Operator 1, and marks Criteria2 and VisibleDropDown as missing.
		/// </summary>
		[DispId(793), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object AutoFilter([In, Optional, MarshalAs(UnmanagedType.Struct)] object Field, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Criteria1, [In, Optional, DefaultParameterValue(XlAutoFilterOperator.xlAnd)] XlAutoFilterOperator Operator, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Criteria2, [In, Optional, MarshalAs(UnmanagedType.Struct)] object VisibleDropDown);
		[DispId(237), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object AutoFit();
		/// <summary>
		/// Returns a Range that is usually indexed next through the default indexer, as Cells[row,
		/// column].
		/// </summary>
		[DispId(238)]
		Range Cells { [DispId(238), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(241)]
		Range Columns { [DispId(241), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// DispId 0 makes this the default member. Writing range[r, c] goes through IDispatch and
		/// the result is dynamic, so member access on it is bound at run time. Both indices are
		/// optional VARIANTs.
		/// </summary>
		[IndexerName("_Default"), DispId(0)]
		dynamic this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: In, Optional, MarshalAs(UnmanagedType.Struct)] set; }
		/// <summary>
		/// This property is typed object, so a value read from it needs a cast or a check before it
		/// can be used as a string.
		/// </summary>
		[DispId(193)]
		object NumberFormat { [DispId(193), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(193), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
		/// <summary>
		/// Row is the 1-based number of the range's first row.
		/// </summary>
		[DispId(257)]
		int Row { [DispId(257), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// WrapText is also a VARIANT, so assign a boxed bool.
		/// </summary>
		[DispId(276)]
		object WrapText { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(276)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(276)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
	}

	/// <summary>
	/// The creatable application object; <c>new Application()</c> makes its CoClass, the Excel
	/// stand-in in stubs/Excel.
	/// </summary>
	[ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
	public interface Application
	{
		Workbooks Workbooks { get; }
		Window ActiveWindow { get; }
		bool Visible { get; set; }
		/// <summary>
		/// Close workbooks with the intended SaveChanges value before calling Quit, so that Excel
		/// does not have to decide what happens to unsaved edits.
		/// </summary>
		void Quit();
	}

	[ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface Workbook
	{
		Sheets Sheets { get; }
		/// <summary>
		/// Title, Author, Subject and Comments are typed object, so strings are boxed on set and
		/// reads need a cast.
		/// </summary>
		object Title { get; set; }
		object Author { get; set; }
		object Subject { get; set; }
		object Comments { get; set; }
		/// <summary>
		/// Object arguments left out go across as missing, so Excel applies its own defaults.
		/// AccessMode is an enum, so it is sent as its number; for example, xlNoChange is sent as
		/// 1.
		/// </summary>
		void SaveAs([In, Optional] object Filename, [In, Optional] object FileFormat, [In, Optional] object Password, [In, Optional] object WriteResPassword, [In, Optional] object ReadOnlyRecommended, [In, Optional] object CreateBackup, [In, Optional] XlSaveAsAccessMode AccessMode, [In, Optional] object ConflictResolution, [In, Optional] object AddToMru, [In, Optional] object TextCodepage, [In, Optional] object TextVisualLayout, [In, Optional] object Local);
		/// <summary>
		/// A SaveChanges value of false discards edits. A value of true saves them, to Filename if
		/// one is given.
		/// </summary>
		void Close([In, Optional] object SaveChanges, [In, Optional] object Filename, [In, Optional] object RouteWorkbook);
	}

	[ComImport, Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface Worksheet
	{
		string Name { get; set; }
		Application Application { get; }
		Range Columns { get; }
		Range Rows { get; }
		Range UsedRange { get; }
		void Activate();
		void Delete();
		/// <summary>
		/// This is the accessor form of the Range property. One argument such as "A1" gives that
		/// cell, and two arguments give the block between them.
		/// </summary>
		Range get_Range([In] object Cell1, [In, Optional] object Cell2);
	}

	[ComImport, Guid("000208D7-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface Sheets : IEnumerable
	{
		/// <summary>
		/// LCIDConversion(4) makes the marshaller append the locale ID after Before, After, Count
		/// and Type. The new sheet comes back as an IDispatch object that must be cast to
		/// Worksheet.
		/// </summary>
		[DispId(181), MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Before, [In, Optional, MarshalAs(UnmanagedType.Struct)] object After, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Count, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type);
		/// <summary>
		/// This is the default member, DispId 0. Writing sheets[1] or sheets["Name"] returns the
		/// sheet as an IDispatch object, and Excel numbers sheets from 1.
		/// </summary>
		[IndexerName("_Default"), DispId(0)]
		object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		/// <summary>
		/// A second way to reach a sheet, under DispId 170, taking the same Index values as the
		/// indexer.
		/// </summary>
		[SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(170)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object get_Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
	}

	[ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020893-0000-0000-C000-000000000046")]
	public interface Window
	{
		[DispId(650)]
		bool FreezePanes { [DispId(650), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(650), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// SplitColumn and SplitRow count the columns to the left of the split and the rows above
		/// it. With SplitRow = 1 and FreezePanes = true, the first row stays fixed while the sheet
		/// scrolls.
		/// </summary>
		[DispId(658)]
		int SplitColumn { [DispId(658), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(658), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		[DispId(660)]
		int SplitRow { [DispId(660), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(660), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
	}

	[ComImport, Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default"), TypeIdentifier]
	public interface Workbooks : IEnumerable
	{
		/// <summary>
		/// LCIDConversion(1) appends the locale ID after the single Template argument. Leaving
		/// Template missing adds a blank workbook.
		/// </summary>
		[DispId(181), MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Workbook Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Template);
		/// <summary>
		/// Filename is the only required argument. LCIDConversion(15) places the locale ID after
		/// all fifteen arguments.
		/// </summary>
		[DispId(1923), MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Origin, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Delimiter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Editable, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Notify, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
	}

	/// <summary>
	/// The members are listed out of numeric order, but each has an explicit number, and only those
	/// numbers reach Excel: xlAnd is 1 and xlOr is 2.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlAutoFilterOperator")]
	public enum XlAutoFilterOperator
	{
		xlAnd = 1,
		xlBottom10Items = 4,
		xlBottom10Percent = 6,
		xlOr = 2,
		xlTop10Items = 3,
		xlTop10Percent = 5,
		xlFilterValues = 7,
		xlFilterCellColor = 8,
		xlFilterFontColor = 9,
		xlFilterIcon = 10,
		xlFilterDynamic = 11,
		xlFilterNoFill = 12,
		xlFilterAutomaticFontColor = 13,
		xlFilterNoIcon = 14
	}

	/// <summary>
	/// The values are explicit, so xlWindows is 2 even though it is listed last.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPlatform")]
	public enum XlPlatform
	{
		xlMacintosh = 1,
		xlMSDOS = 3,
		xlWindows = 2
	}

	/// <summary>
	/// xlNoChange (1) keeps the current access mode. xlExclusive is 3 and xlShared is 2, whatever
	/// order they are listed in.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAsAccessMode")]
	public enum XlSaveAsAccessMode
	{
		xlExclusive = 3,
		xlNoChange = 1,
		xlShared = 2
	}
}
