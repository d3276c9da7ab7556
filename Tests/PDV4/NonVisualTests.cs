/*
 * Exercises PDV4's string-based helpers directly: base64 of strings and files, hex hashes, DES and
 * TripleDES encryption, zip archives with a password and compression levels, and SMTP sending.
 * Each test that writes files gets its own temporary folder from NewDir. Encryption is checked by
 * decrypting with the key derivation rebuilt in Decrypt. Mail is checked through a one-connection
 * SMTP server on loopback that records the DATA lines. The mail sender reports failures as
 * returned strings, so the tests compare text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using PDV4;
using Xunit;

namespace Tests
{
    /// <summary>
    /// PDV4's non-visual classes through the string interface the host uses. Only these run here: the
    /// visual controls need WPF, which Mono lacks. Methods that hold a WPF MessageBox call (PDV_Decrypt*,
    /// PDV_SetPriority, PDV_SetDeliveryNotificationOptions, the zip error handler) cannot be compiled by
    /// Mono's JIT and are left out.
    /// </summary>
    public class PDV4NonVisualTests
    {
        static string NewDir()
        {
            // A GUID without dashes gives each folder a name of its own, so repeated runs do not
            // share files.
            string dir = Path.Combine(Path.GetTempPath(), "wo-pdv4-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void Base64_StringAndFile_RoundTrip()
        {
            var b = new PDV_Base64();
            // é takes two bytes in UTF-8, so héllo is six bytes, which base64 writes as eight
            // characters with no padding.
            Assert.Equal("aMOpbGxv", b.PDV_StringToBase64("héllo"));
            Assert.Equal("héllo", b.PDV_Base64ToString("aMOpbGxv"));

            string dir = NewDir();
            File.WriteAllBytes(Path.Combine(dir, "a.bin"), new byte[] { 0, 1, 2, 255 });
            string data64 = b.PDV_FileToBase64(Path.Combine(dir, "a.bin"));
            // Four bytes make one full group of three plus one byte left over, so the eight
            // characters end with two = signs. The byte 255 survives the round trip intact.
            Assert.Equal("AAEC/w==", data64);
            b.PDV_Base64ToFile(data64, Path.Combine(dir, "b.bin"));
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(dir, "b.bin")));
        }

        [Fact]
        public void Crypto_Hashes_AreUpperHexOfUtf8()
        {
            var c = new PDV_Crypto();
            // Each hash is compared as uppercase hex of the UTF-8 bytes of the input.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", c.PDV_HashMD5("abc"));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", c.PDV_HashSHA1("abc"));
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", c.PDV_HashSHA256("abc"));
            // SHA-384 gives 48 bytes, written as 96 hex characters. Only the length is checked
            // here, and only the first 16 characters are checked for SHA-512.
            Assert.Equal(96, c.PDV_HashSHA384("abc").Length);
            Assert.StartsWith("DDAF35A193617ABA", c.PDV_HashSHA512("abc"));
        }

        static string Decrypt(SymmetricAlgorithm algo, string data64, string passphrase)
        {
            // Key and IV are the first KeySize/8 and BlockSize/8 characters of the passphrase's SHA512 hex.
            string hex = new PDV_Crypto().PDV_HashSHA512(passphrase);
            // For DES both sizes are 64 bits, so the key and the IV are the same first 8
            // characters. TripleDES keeps a 192-bit key of 24 characters, with the same
            // 8-character IV. The hex digits are ASCII, so each character is one byte.
            var dec = algo.CreateDecryptor(Encoding.UTF8.GetBytes(hex.Substring(0, algo.KeySize / 8)), Encoding.UTF8.GetBytes(hex.Substring(0, algo.BlockSize / 8)));
            byte[] data = Convert.FromBase64String(data64);
            return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
        }

        [Fact]
        public void Crypto_Encrypt_UsesKeyAndIvFromThePassphraseHash()
        {
            var c = new PDV_Crypto();
            string des = c.PDV_EncryptDES("Bonjour à tous", "clé");
            string tdes = c.PDV_EncryptTripleDES("Bonjour à tous", "clé");

            // The same input and passphrase give the same output, so nothing random enters the
            // result; a different passphrase changes it.
            Assert.Equal(des, c.PDV_EncryptDES("Bonjour à tous", "clé"));
            Assert.NotEqual(des, c.PDV_EncryptDES("Bonjour à tous", "autre"));
            // Decrypting with the derived key recovers the text, accented letter included.
            Assert.Equal("Bonjour à tous", Decrypt(new DESCryptoServiceProvider(), des, "clé"));
            Assert.Equal("Bonjour à tous", Decrypt(new TripleDESCryptoServiceProvider(), tdes, "clé"));
        }

        [Fact]
        public void Zip_AddSaveOpenExtract_WithPassword()
        {
            string dir = NewDir();
            Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
            File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(dir, "src", "sub", "b.txt"), "beta");

            var z = new PDV_Zip();
            z.PDV_Open();
            // The password and compression level are set as name=value strings before any file is
            // added.
            z.PDV_SetProperties(new[] { "password=secret", "compressionlevel=8" });
            // The second argument is the folder inside the archive: a.txt is stored under docs and
            // the contents of sub under more, as the extraction paths below show.
            z.PDV_AddFile(Path.Combine(dir, "src", "a.txt"), "docs");
            z.PDV_AddDirectory(Path.Combine(dir, "src", "sub"), "more");
            z.PDV_Save(Path.Combine(dir, "out.zip"));
            z.PDV_Close();

            var z2 = new PDV_Zip();
            z2.PDV_Open(Path.Combine(dir, "out.zip"));
            // The reading archive gets the same password through the single-property form of the
            // setter.
            z2.PDV_SetProperty("password", "secret");
            z2.PDV_ExtractAll(Path.Combine(dir, "all"));
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dir, "all", "docs", "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(dir, "all", "more", "b.txt")));

            // Extracting one entry by name and archive folder recreates that folder under the
            // target, and writes nothing else: a.txt does not appear.
            z2.PDV_ExtractFile("b.txt", "more", Path.Combine(dir, "one"));
            Assert.True(File.Exists(Path.Combine(dir, "one", "more", "b.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "one", "docs", "a.txt")));
        }

        [Fact]
        public void Zip_CompressionLevel_HostScaleAndNoZip()
        {
            var z = new PDV_Zip();
            // Before PDV_Open there is no archive, and the property reads back as an empty string.
            Assert.Equal("", z.PDV_GetProperty("compressionlevel"));

            z.PDV_Open();
            // Property names match regardless of case: CompressionLevel sets what compressionlevel
            // reads.
            z.PDV_SetProperty("CompressionLevel", "8");
            Assert.Equal("BestCompression", z.PDV_GetProperty("compressionlevel"));
            // On the host's string scale 9 means no compression, 0 the fastest.
            z.PDV_SetProperty("compressionlevel", "9");
            Assert.Equal("None", z.PDV_GetProperty("compressionlevel"));
            z.PDV_SetProperty("compressionlevel", "0");
            Assert.Equal("BestSpeed", z.PDV_GetProperty("compressionlevel"));
            // The integer setter uses the plain 0..9 scale.
            z.PDV_SetCompressionLevel(0);
            // On this scale 0 means no compression, the opposite of the string setter, where 0
            // gave BestSpeed.
            Assert.Equal("None", z.PDV_GetProperty("compressionlevel"));
        }

        /// <summary>A one-message SMTP sink on 127.0.0.1; returns the DATA it received.</summary>
        static Thread SmtpSink(out int port, StringBuilder received)
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint so
            // the client knows where to connect.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var t = new Thread(() =>
            {
                // Only one connection is accepted, and the listener stops when that connection
                // ends.
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // The greeting goes out first. After that, every command gets 250 except DATA
                    // and QUIT.
                    writer.WriteLine("220 sink");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string cmd = line.ToUpperInvariant();
                        if (cmd.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go");
                            while ((line = reader.ReadLine()) != null && line != ".") received.AppendLine(line);
                            writer.WriteLine("250 queued");
                        }
                        else if (cmd.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 ok");
                    }
                }
                listener.Stop();
            });
            // A background thread does not keep the process alive if no client ever connects.
            t.IsBackground = true;
            t.Start();
            // The thread is returned so the test can Join it. It ends after QUIT or when the
            // client closes the connection.
            return t;
        }

        [Fact]
        public void SmtpMail_Send_DeliversTheMessage()
        {
            var received = new StringBuilder();
            int port;
            Thread sink = SmtpSink(out port, received);

            var m = new PDV_SmtpMail();
            m.PDV_InitSMTPClient("127.0.0.1", port);
            m.PDV_IniMessage();
            m.PDV_SetFrom("caisse@magasin.test", "Caisse");
            m.PDV_AddTo("client@magasin.test");
            m.PDV_AddCC("copie@magasin.test");
            m.PDV_AddReplyTo("service@magasin.test");
            m.PDV_SetSubject("Ticket");
            m.PDV_SetBody("Merci de votre visite");

            // An empty string from PDV_Send means success.
            Assert.Equal("", m.PDV_Send());
            // The Join makes sure the sink finished the exchange before the recorded data is read;
            // it returns false after ten seconds.
            Assert.True(sink.Join(10000));
            string data = received.ToString();
            Assert.Contains("Subject: Ticket", data);
            Assert.Contains("client@magasin.test", data);
            // Subject and Reply-To are checked as full header lines. The recipient is only looked
            // for somewhere in the DATA, and the CC is not checked at all.
            Assert.Contains("Reply-To: service@magasin.test", data);
            Assert.Contains("Merci de votre visite", data);
        }

        [Fact]
        public void SmtpMail_Send_ReportsMissingPartsAndErrors()
        {
            var m = new PDV_SmtpMail();
            // The results show the order of the checks: a missing message is reported before a
            // missing SMTP client.
            Assert.Equal("<message null>", m.PDV_Send());
            m.PDV_IniMessage();
            Assert.Equal("<smtp null>", m.PDV_Send());

            // A port nobody listens on: the failure comes back as text, not as an exception.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            // A port is taken and released at once, so nothing listens on it when the send tries
            // to connect.
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            m.PDV_InitSMTPClient("127.0.0.1", port);
            m.PDV_SetFrom("caisse@magasin.test");
            m.PDV_AddTo("client@magasin.test");
            Assert.StartsWith("<error:", m.PDV_Send());
        }
    }
}
