/*
 * Tests the encryption parts of the PDF writer Pdn. It checks the file id, the RC4 routine against
 * a fixed expected output, and whole documents written either with a user password or with owner
 * and user passwords plus permission flags. The external pdftotext tool must open those documents
 * only with a right password. WriteHiddenWords writes the single page that both documents share.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using CalvoTia.PD;
using Xunit;

namespace Pdf.Tests
{
    public class EncodingTests
    {
        [Fact]
        public void FileIdIsMd5OfTheOutputPath()
        {
            Pdn pdf = new Pdn();
            // A long path shows the id is the MD5 of the whole path, not of a truncated part.
            pdf.OutFile = "/tmp/" + new string('x', 100) + ".pdf";
            pdf.enc.SetFileId();
            Assert.Equal(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(pdf.OutFile)), pdf.FileId);
        }

        [Fact]
        public void Rc4MatchesTheKnownVector()
        {
            byte[] text = Encoding.ASCII.GetBytes("Plaintext");
            // RC4 works in place with a key length of 3, so the text array holds the result.
            new Pdn().enc.RC4(text, text.Length, Encoding.ASCII.GetBytes("Key"), 3);
            Assert.Equal("BB-F3-16-E8-D9-40-AF-0A-D3", BitConverter.ToString(text));
        }

        [Fact]
        public void EncryptedPdfOpensOnlyWithTheUserPassword()
        {
            string file = Path.Combine(Path.GetTempPath(), "pdn-secret.pdf");
            Pdn pdf = new Pdn { UserPassword = "secret", InWebServer = true };
            WriteHiddenWords(pdf, file);

            // Run returns null when the tool exits with an error, so without a password the file
            // does not open.
            Assert.Null(PdfWriterTests.Run("pdftotext", "\"" + file + "\" -"));
            Assert.Contains("Hidden words", PdfWriterTests.Run("pdftotext", "-upw secret \"" + file + "\" -"));
        }

        [Fact]
        public void EncryptedPdfHasA128BitKeyAndOpensWithEitherPassword()
        {
            string file = Path.Combine(Path.GetTempPath(), "pdn-owner.pdf");
            // PermFlags 4 plus the 2048 the writer adds gives the /P 2052 checked below.
            Pdn pdf = new Pdn { OwnerPassword = "owner", UserPassword = "secret", PermFlags = 4, InWebServer = true };
            WriteHiddenWords(pdf, file);

            // Printing is allowed at full quality (2048) as in revision 2.
            Assert.Contains("/R 3 /V 2 /Length 128 /P 2052", File.ReadAllText(file));
            Assert.Contains("Hidden words", PdfWriterTests.Run("pdftotext", "-upw secret \"" + file + "\" -"));
            Assert.Contains("Hidden words", PdfWriterTests.Run("pdftotext", "-opw owner \"" + file + "\" -"));
        }

        // One page with a line and the words "Hidden words".
        private static void WriteHiddenWords(Pdn pdf, string file)
        {
            // InDrawEval is set, as in the writer tests' NewDoc, so no evaluation message box
            // waits.
            pdf.InDrawEval = true;
            pdf.PdcStartDoc(file);
            // At 1440 units to the inch, 12240 by 15840 is an 8.5 by 11 inch page.
            pdf.PdcStartPage(12240, 15840);
            pdf.PdcDrawMetafile(PdfWriterTests.LineAndText("Hidden words"), 300, 300);
            pdf.PdcEndPage();
            pdf.PdcEndDoc();
        }
    }
}
