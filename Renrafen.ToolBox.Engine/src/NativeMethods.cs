/*
 * COM late binding through IDispatch: GetIDsOfNames maps a member name to a dispatch id and Invoke
 * calls that member with a DISPPARAMS block. EXCEPINFO receives error details, VariantClear frees
 * result variants, Succeeded tests returned HRESULTs and GetThreadLCID supplies the locale
 * argument.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// HtmlUtil.InvokeMember 使用的 COM 晚绑定声明
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("oleaut32.dll", PreserveSig = false)]
        public static extern void VariantClear(HandleRef pObject);

        public static bool Succeeded(int hr)
        {
            // An HRESULT succeeds when its severity (sign) bit is clear. S_OK (0) and S_FALSE (1)
            // both pass, and any value with the high bit set is negative and fails.
            return hr >= 0;
        }

        public static int GetThreadLCID()
        {
            // Passed as the lcid, so names and arguments are interpreted in the current thread's
            // culture.
            return Thread.CurrentThread.CurrentCulture.LCID;
        }

        /// <summary>
        /// Sequential layout and field order must match the native DISPPARAMS.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public sealed class tagDISPPARAMS
        {
            /// <summary>
            /// Points to the VARIANT argument array, which COM expects in reverse order, last
            /// argument first.
            /// </summary>
            public IntPtr rgvarg;
            public IntPtr rgdispidNamedArgs;
            public int cArgs;
            public int cNamedArgs;
        }

        /// <summary>
        /// Mirrors EXCEPINFO, which Invoke fills when the called member raises an exception. Its
        /// BSTR fields are marshalled to strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class tagEXCEPINFO
        {
            public short wCode;
            public short wReserved;
            [MarshalAs(UnmanagedType.BStr)]
            public string bstrSource;
            [MarshalAs(UnmanagedType.BStr)]
            public string bstrDescription;
            [MarshalAs(UnmanagedType.BStr)]
            public string bstrHelpFile;
            public int dwHelpContext;
            public IntPtr pvReserved;
            public IntPtr pfnDeferredFillIn;
            public int scode;
        }

        /// <summary>
        /// The IID of IDispatch. The interface is declared as IUnknown-based, so the methods map to
        /// vtable slots in declaration order, and that order must not change.
        /// </summary>
        [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IDispatch
        {
            int GetTypeInfoCount();

            [return: MarshalAs(UnmanagedType.Interface)]
            object GetTypeInfo(int iTInfo, int lcid);

            /// <summary>
            /// PreserveSig returns the HRESULT instead of throwing, so callers check it with
            /// Succeeded.
            /// </summary>
            [PreserveSig]
            int GetIDsOfNames(ref Guid riid, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] rgszNames,
                int cNames, int lcid, [Out, MarshalAs(UnmanagedType.LPArray)] int[] rgDispId);

            [PreserveSig]
            int Invoke(int dispIdMember, ref Guid riid, int lcid, int dwFlags, [In, Out] tagDISPPARAMS pDispParams,
                [Out, MarshalAs(UnmanagedType.LPArray)] object[] pVarResult, [In, Out] tagEXCEPINFO pExcepInfo,
                [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] pArgErr);
        }
    }
}
