/*
 * Declares a late-bound IDispatch view of Excel's font object that exposes only bold and size as
 * VARIANT-marshalled objects; the Guid and TypeIdentifier attributes let the runtime match it to
 * the same interface elsewhere.
 */
using System;

namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ComImport]
    [Guid("0002084D-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Font
    {
        /// <summary>
        /// Both accessors share dispatch id 96, so Excel receives a put or get on one member, with
        /// the value carried as a VARIANT.
        /// </summary>
        object Bold { [DispId(96)] [MethodImpl(MethodImplOptions.PreserveSig)] [param: MarshalAs(UnmanagedType.Struct)] [param: In] set; [DispId(96)] [MethodImpl(MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        object Size { [DispId(104)] [MethodImpl(MethodImplOptions.PreserveSig)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; [DispId(104)] [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig)] get; }
    }
}
