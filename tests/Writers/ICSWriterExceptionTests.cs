/*
 * Checks that an ICSWriterException built from FileNotSaved gives the message "File Not Saved" and
 * error code 3.
 */
using ICSWriter;
using Xunit;

namespace Tests.Writers
{
    public class ICSWriterExceptionTests
    {
        [Fact]
        public void ErrorCodeGivesMessageAndNumber()
        {
            ICSWriterException l_objException = new ICSWriterException(ICSErrorCode.FileNotSaved);
            Assert.Equal("File Not Saved", l_objException.WriterMessage);
            Assert.Equal(3, l_objException.ErrorCode);
        }
    }
}
