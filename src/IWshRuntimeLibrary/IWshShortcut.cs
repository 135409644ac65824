using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// COM interop declaration; the GUID and dispatch ids must match the scripting host's type
    /// library or calls will fail at runtime. The _VtblGap methods keep the slots of the members
    /// not declared here, so each member sits at its own vtable slot.
    /// </summary>
    [ComImport, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), DefaultMember("FullName"), TypeIdentifier]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }
        void _VtblGap1_6();
        [DispId(1003)]
        string IconLocation { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            [DispId(1003)]
            set; }
        void _VtblGap2_1();
        [DispId(1005)]
        string TargetPath { [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            [DispId(1005)]
            set; }
        void _VtblGap3_5();

        /// <summary>
        /// Changes to IconLocation and TargetPath are only written to the shortcut file when this
        /// is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d1)]
        void Save();
    }
}
