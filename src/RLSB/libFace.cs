/*
 * Declares entry points into the native FaceRecognition.dll for matching a face from an image file
 * or a feature string, adding labelled images to the library, listing labels and deleting entries
 * by label or file. Recognition and listing pass a delegate marshalled as a function pointer for
 * the native side to call; that pointer stays valid only while the delegate is referenced, so
 * callers must keep it alive as long as native code may use it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;//导入编组用的.


namespace RLSB
{
    public class libFace
    {
		//检测每个图片的人脸//
		 [DllImport("FaceRecognition.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetNameByFile(string filename, int top, [MarshalAs(UnmanagedType.FunctionPtr)]NameCallBack cb);
        /// <summary>
        /// The two recognition imports use Cdecl and the rest StdCall; each must match how the DLL
        /// exports it or the stack is left unbalanced.
        /// </summary>
        [DllImport("FaceRecognition.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetNameByFeature(string strfeature, int top, [MarshalAs(UnmanagedType.FunctionPtr)]NameCallBack cb);
		
		 //添回库//
		 [DllImport("FaceRecognition.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool AddFileLabel(string filename, string label);
		
		//获得所有库的标签//
		[DllImport("FaceRecognition.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetAllLabel([MarshalAs(UnmanagedType.FunctionPtr)]NameCallBack cb);

        [DllImport("FaceRecognition.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetAllLabelAndImage([MarshalAs(UnmanagedType.FunctionPtr)]NameCallBack cb);
		//通过标签来删除库
        [DllImport("FaceRecognition.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool DelLibByLabel(string label);
		//通过图片路径删除库
        [DllImport("FaceRecognition.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool DelLibByFileName(string filename);
		//训练库//
        public static bool TrainFileLabel(string filen, string label)
        {
            return AddFileLabel(filen, label);
        }
        /// <summary>
        /// Returns unmanaged memory holding the string in the ANSI code page, matching
        /// CharSet.Ansi; the caller owns it and must free it with Marshal.FreeHGlobal.
        /// </summary>
        private static IntPtr mallocIntptr(string strData)
        {
            byte[] straCharBuf = System.Text.Encoding.Default.GetBytes(strData);
            IntPtr ptrStraOuput = Marshal.AllocHGlobal(straCharBuf.Length + 1);
            byte[] zeros = new byte[straCharBuf.Length + 1];
            Marshal.Copy(zeros, 0, ptrStraOuput, zeros.Length);
            Marshal.Copy(straCharBuf, 0, ptrStraOuput, straCharBuf.Length);
            return ptrStraOuput;
        }
        private static IntPtr mallocIntptr(int length)
        {
            IntPtr ptrStraOuput = Marshal.AllocHGlobal(length + 1);
            byte[] zeros = new byte[length + 1];

            Marshal.Copy(zeros, 0, ptrStraOuput, zeros.Length);
            Marshal.Copy(zeros, 0, ptrStraOuput, length);
            return ptrStraOuput;
        }
    }
}
