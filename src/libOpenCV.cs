/*
 * Wraps two exports of LibOpenCV.dll: one checks an image and reports back through a callback, and
 * one trains on an image with a label. Each public wrapper turns its strings into zero-terminated
 * unmanaged byte buffers with mallocIntptr and passes the pointers to the native call. It then
 * frees them with Marshal.FreeHGlobal once the call returns.
 */
using System;

using System.Text;

using System.Runtime.InteropServices;



namespace BLL
{
    public class libOpenCV
    {

        public delegate int CheckImageDG(IntPtr imagePath, CheckCallBack ccb);

        /// <summary>
        /// 调用C++库识别图片
        /// </summary>
        /// <param name="path">图片文件name全路径</param>
        [DllImport("LibOpenCV.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CheckImage", CharSet = CharSet.Unicode)]
        static extern void CheckImage(IntPtr path, [MarshalAs(UnmanagedType.FunctionPtr)]CheckCallBack cb);

        /// <summary>
        /// 训练图片
        /// </summary>
        /// <param name="picpath"></param>
        /// <param name="label"></param>
        /// <returns></returns>
        [DllImport("LibOpenCV.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "TrainImage")]
        static extern int TrainImage(IntPtr picpath, IntPtr label);

        /// <summary>
        /// 调用C++库识别图片
        /// </summary>
        /// <param name="picpath">图片文件name全路径</param>
        static public void DoCheckImage(string picpath, CheckCallBack ccb)
        {
            // The buffer is freed right after CheckImage returns, so the native side must not keep
            // the pointer for later use.
            IntPtr intPath = mallocIntptr(picpath);
            CheckImage(intPath, ccb);
            Marshal.FreeHGlobal(intPath);
        }


        /// <summary>
        /// 训练图片
        /// </summary>
        /// <param name="picpath"></param>
        /// <param name="label"></param>
        /// <returns></returns>
        static public int DoTrainImage(string picpath, string label)
        {
            int Result = 0;
            IntPtr intPath = mallocIntptr(picpath);
            IntPtr intlabel = mallocIntptr(label);
            Result = TrainImage(intPath, intlabel);
            Marshal.FreeHGlobal(intPath);
            Marshal.FreeHGlobal(intlabel);
            return Result;
        }

        static IntPtr mallocIntptr(string strData)
        {
            // Encoding.Default is the system ANSI code page, so native code receives narrow bytes;
            // a zeroed buffer one byte longer than the text is written first, leaving the last
            // byte as the terminator, e.g. "a.jpg" gives five bytes plus a trailing zero.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(strData);
            IntPtr intData = Marshal.AllocHGlobal(bytes.Length + 1);
            byte[] zeros = new byte[bytes.Length + 1];
            Marshal.Copy(zeros, 0, intData, zeros.Length);
            Marshal.Copy(bytes, 0, intData, bytes.Length);
            return intData;
        }

        static IntPtr mallocIntptr(int length)
        {
            IntPtr intData = Marshal.AllocHGlobal(length + 1);
            byte[] zeros = new byte[length + 1];
            Marshal.Copy(zeros, 0, intData, zeros.Length);
            Marshal.Copy(zeros, 0, intData, length);
            return intData;
        }

    }
}
