/*
 * Exception that carries its own message and integer error code. It is built either from free
 * text, which leaves the code at 0, or from an ICSErrorCode value that is mapped to fixed text and
 * a code from 1 to 3.
 */
using System;
using System.Runtime.CompilerServices;

namespace ICSWriter
{
    class ICSWriterException : Exception
    {
        /// <summary>
        /// Kept apart from the base Exception.Message, which these constructors never pass to the
        /// base class, so callers must read the text through WriterMessage.
        /// </summary>
        private string f_Message;
        private Int32 f_ErrorCode;

        public string WriterMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.f_Message; }
        }
        public Int32 ErrorCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.f_ErrorCode; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ICSWriterException(string p_Message)
        {
            this.f_Message = null;
            this.f_ErrorCode = 0;
            this.f_Message = p_Message;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ICSWriterException(ICSErrorCode p_objErrorCode)
        {
            this.f_Message = null;
            this.f_ErrorCode = 0;
            // There is no default case, so any other value keeps the null message and 0 code set
            // just above.
            switch (p_objErrorCode) {
                case ICSErrorCode.PathNull:
                    this.f_Message = "Path is Null";
                    this.f_ErrorCode = 1;
                    break;
                case ICSErrorCode.ObjectNull:
                    this.f_Message = "Object is Null";
                    this.f_ErrorCode = 2;
                    break;
                case ICSErrorCode.FileNotSaved:
                    this.f_Message = "File Not Saved";
                    this.f_ErrorCode = 3;
                    break;
            }
        }
    }
}
