using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>BrareTra.exe and httprequest.exe run as users run them: a mono process, in a working folder of their own.</summary>
    public class ProgramsTests
    {
        /// <summary>
        /// CodeBase is a URI, so LocalPath turns it into a file path. The programs and their config
        /// files are taken from this folder.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ProgramsTests).Assembly.CodeBase).LocalPath);

        static string Run(string exe, string dir, params string[] args)
        {
            // Every argument is wrapped in double quotes, so values holding spaces or & stay one
            // argument.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true
            };
            using (var p = Process.Start(psi))
            {
                // Standard output is read to the end before waiting, so a process that fills the
                // pipe cannot stall while the test waits for it to exit.
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000), exe + " did not end");
                return output;
            }
        }

        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wo-programs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static bool Answers(int port)
        {
            // A completed TCP connect counts as an answer; a refused connect throws
            // SocketException and counts as none.
            try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; }
        }

        [Fact]
        public void BrareTra_writes_the_receipt_of_the_scale_gateway()
        {
            Assert.Contains("http://127.0.0.1:33557/", File.ReadAllText(Path.Combine(Bin, "BrareTra.exe.config")));
            // The script runs from three folders above the binaries and is given ten seconds. Its
            // result is not checked; the receipt assertions are.
            if (!Answers(33557))
                Process.Start(new ProcessStartInfo("bash", "stubs/start-scalegateway.sh")
                    { WorkingDirectory = Path.GetFullPath(Path.Combine(Bin, "../../..")), UseShellExecute = false }).WaitForExit(10000);
            string dir = NewDir();

            // The call passes five arguments: the output file, then four values. The expected
            // ScaleID and ReceptDate below match the fourth and fifth arguments.
            Run("BrareTra.exe", dir, "out.xml", "1001", "-1", "2", "2024-01-02");

            string receipt = File.ReadAllText(Path.Combine(dir, "out.xml"));
            Assert.Contains("<CheckoutTAFType>TICKET</CheckoutTAFType>", receipt);
            Assert.Contains("<DepartmentID>3</DepartmentID>", receipt);
            Assert.Contains("<ScaleID>2</ScaleID>", receipt);
            Assert.Contains("<ReceptDate>2024-01-02</ReceptDate>", receipt);
            Assert.Contains("<item id=\"1\">", receipt);
            // The receipt has exactly one item: one with id 1 and none with id 2.
            Assert.DoesNotContain("<item id=\"2\">", receipt);
            Assert.Contains("<Name>Pain de campagne</Name>", receipt);
            Assert.Contains("<PLUType>PIECE</PLUType>", receipt);
            Assert.Contains("<Amount>300</Amount>", receipt);
            Assert.Contains("Pas de rayon", File.ReadAllText(Path.Combine(dir, "brareTra.log")));
        }

        [Fact]
        public void BrareTra_with_a_wrong_argument_count_logs_them_and_calls_nothing()
        {
            string dir = NewDir();

            // Only two arguments are passed here, instead of the five used above.
            Run("BrareTra.exe", dir, "out.xml", "1001");

            // The log lists each argument, numbered from 1, after the header line. Carriage
            // returns are removed so the check holds with either line ending.
            Assert.Equal("Invalid args\n1. out.xml\n2. 1001\n", File.ReadAllText(Path.Combine(dir, "brareTra.log")).Replace("\r", ""));
            Assert.False(File.Exists(Path.Combine(dir, "out.xml")));
        }

        [Fact]
        public void Httprequest_gets_and_posts_and_writes_OK_and_the_body()
        {
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            // A listener is started and stopped to learn a free port for the HttpListener.
            probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            var seen = new StringBuilder();
            var thread = new Thread(() =>
            {
                // Closing the server in the test's finally makes a pending GetContext throw
                // HttpListenerException, which ends this thread quietly.
                try
                {
                    for (int n = 0; n < 2; n++)
                    {
                        var ctx = server.GetContext();
                        string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        // Each request is recorded as its method, path with query, user agent and
                        // body, ending with |. A missing user agent leaves two spaces in a row.
                        seen.Append(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " " + ctx.Request.UserAgent + " " + body + "|");
                        // The answer has leading spaces and a trailing newline, which the expected
                        // files lack: the program writes OK, a newline, then the trimmed body.
                        byte[] answer = Encoding.UTF8.GetBytes("  reponse " + n + "\n");
                        ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
            }) { IsBackground = true };
            thread.Start();
            string dir = NewDir();
            try
            {
                Run("httprequest.exe", dir, "-url:http://127.0.0.1:" + port + "/points.php?id=7", "-file:get.txt");
                // The second call adds parameters, which arrive as a POST body, and a user agent.
                Run("httprequest.exe", dir, "-url:http://127.0.0.1:" + port + "/points.php", "-file:post.txt", "-parameters:id=7&points=12", "-useragent:WO");
                Assert.True(thread.Join(10000));
            }
            finally { server.Close(); }

            Assert.Equal("OK\nreponse 0", File.ReadAllText(Path.Combine(dir, "get.txt")));
            Assert.Equal("OK\nreponse 1", File.ReadAllText(Path.Combine(dir, "post.txt")));
            Assert.Equal("GET /points.php?id=7  |POST /points.php WO id=7&points=12|", seen.ToString());
        }

        [Fact]
        public void Httprequest_without_url_writes_NOK()
        {
            string dir = NewDir();

            Run("httprequest.exe", dir, "-file:result.txt");

            // Without -url, the file holds NOK, a CRLF, then the reason.
            Assert.Equal("NOK\r\nURL non renseignée", File.ReadAllText(Path.Combine(dir, "result.txt")));
        }
    }
}
