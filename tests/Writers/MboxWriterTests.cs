/*
 * Writes two mails through an mbox writer into one file in a new folder. It then parses that file
 * with MimeKit's MimeParser in Mbox mode to check that both messages come back in order and
 * nothing follows them.
 */
using System.IO;
using MimeKit;
using TORTEZA.MboxWriter;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

namespace Tests.Writers
{
    public class MboxWriterTests
    {
        [Fact]
        public void TwoMailsAreReadBackFromOneMboxFile()
        {
            string l_strDest = WriterInput.NewFolder();
            IWriter l_objWriter = new MboxWriterFactory().CreateInstance(new CreateWriterParams { DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = "mails" });
            string l_strSaved = null;
            bool l_bChanged;
            foreach (string l_strSubject in new[] { "First", "Second" })
            {
                // Only the path from the last Write is opened, so both mails must land in that one
                // file.
                Assert.True(WriterInput.Write(l_objWriter, new CreateParams { objGenericMsgItem = WriterInput.MakeMail(l_strSubject) }, out l_strSaved, out l_bChanged));
            }

            using (FileStream l_objStream = File.OpenRead(l_strSaved))
            {
                MimeParser l_objParser = new MimeParser(l_objStream, MimeFormat.Mbox);
                MimeMessage l_objFirst = l_objParser.ParseMessage();
                Assert.Equal("First", l_objFirst.Subject);
                // In mbox, a body line starting with "From " would read as the start of a new
                // message, so such a line is expected with '>' in front.
                Assert.Contains(">From now on", l_objFirst.TextBody);
                Assert.Equal("Second", l_objParser.ParseMessage().Subject);
                // End of stream after two messages means the file holds exactly two.
                Assert.True(l_objParser.IsEndOfStream);
            }
        }
    }
}
