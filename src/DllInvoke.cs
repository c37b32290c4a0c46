/*
 * Loads a native library by path when constructed (DllNotFoundException when it can't) and hands
 * out delegates for its exported functions by name. The handle stays loaded for the life of the
 * object and is released by the finalizer, so delegates it returned must not be used after the
 * object is collected.
 */
using System;
using System.Runtime.InteropServices;

namespace BLL
{
    public class DllInvoke
    {
        // Declare all Win32 function needed
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi,
             CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LoadLibrary(string path);

        //GetProcAddress 是不一定非要带个A的 
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]

        private static extern IntPtr GetProcAddress(IntPtr lib, String funcName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);

        [DllImport("kernel32.dll")]
        // error handle for LoadLibrary()
        private static extern IntPtr GetLastError();

        private IntPtr hLib;

        public DllInvoke(String DLLPath)
        {
            hLib = LoadLibrary(DLLPath);
            if (hLib == IntPtr.Zero)
                // error handle for LoadLibrary()
                throw new DllNotFoundException(DLLPath + " (error " + GetLastError() + ")");
        }

        // Destructor for class DllInvoke
        ~DllInvoke()
        {
            FreeLibrary(hLib);
        }

        /// <summary>
        /// t must be a delegate type whose signature matches the export named APIName, because that
        /// type is used to wrap the pointer.
        /// </summary>
        public Delegate Invoke(String APIName, Type t)
        {
            IntPtr api = GetProcAddress(hLib, APIName);
            return (Marshal.GetDelegateForFunctionPointer(api, t));
        }

    }
}
