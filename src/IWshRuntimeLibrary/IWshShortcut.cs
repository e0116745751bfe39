/*
 * A COM interop view of the Windows Script Host shortcut object. It lets managed code set where a
 * shortcut points and where it starts, then write it to disk through Save. The CLR calls each
 * member through its DispId, so the ids, not the names or member order, must match the COM object.
 */
namespace IWshRuntimeLibrary
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid binds this interface to the COM shortcut interface. TypeIdentifier marks it as an
    /// embedded interop type, matched to other copies by this Guid. DefaultMember names the member
    /// at DispId 0.
    /// </summary>
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), DefaultMember("FullName"), ComImport, TypeIdentifier]
    public interface IWshShortcut
    {
        /// <summary>
        /// The path the link opens, passed to and from COM as a BSTR string.
        /// </summary>
        [DispId(1005)]
        string TargetPath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1005)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1005)] set; }

        /// <summary>
        /// Read-only. DispId 0 makes it the object's default value; it is the shortcut file's own
        /// path.
        /// </summary>
        [DispId(0)]
        string FullName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0)] get; }

        [DispId(1007)]
        string WorkingDirectory { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1007)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(1007)] set; }

        /// <summary>
        /// DispId 0x7d1 is 2001. Nothing reaches disk until this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d1)]
        void Save();
    }
}
