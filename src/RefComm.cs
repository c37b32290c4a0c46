/*
 * Declares the process export of Matchdll.dll, which takes two strings marshalled as ANSI text and
 * returns an integer.
 */
using System;
using System.Runtime.InteropServices;


namespace BLL
{
    public class RefComm
    {
        [DllImport("Matchdll.dll", EntryPoint = "process", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 process(String a, String b);
    }
}
