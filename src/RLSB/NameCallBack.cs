/*
 * Stdcall delegate for native code, passing an integer error and content text.
 */
using System.Runtime.InteropServices;

namespace RLSB
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void NameCallBack(int err, string content);
}
