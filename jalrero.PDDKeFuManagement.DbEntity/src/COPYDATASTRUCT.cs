/*
 * Mirrors the Win32 COPYDATASTRUCT layout, with lpData marshalled as an ANSI string pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace jalrero.PDDKeFuManagement.DbEntity
{
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
