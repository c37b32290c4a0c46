/*
 * Stdcall delegate for native code, passing a label string and a double.
 */
using System.Runtime.InteropServices;

namespace BLL
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void CheckCallBack(string label, double rongcha);
}
