/*
 * Tests for WebUtils: HTML entity unescaping and tag stripping, line-based file search, stream and
 * resource copying, image download from file and HTTP addresses, opening a browser, subtitle time
 * formatting and appending node text. Each test instance gets its own temporary directory, which
 * Dispose deletes recursively, and Write puts fixture files there. Failure paths are checked
 * through what the methods print to standard error, captured with ConsoleCapture, since in these
 * cases the methods do not throw.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using utils;
using Xunit;

namespace Tests
{
    public class WebUtilsTests : IDisposable
    {
        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Minimal DOM node whose text content is whatever the test sets, null by default.
        /// </summary>
        private class TextNode : org.w3c.dom.Node
        {
            internal string text;
            public string getTextContent() { return text; }
        }

        private string Write(string name, string content)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void UnescapesKnownEntitiesOnceAndStripsTags()
        {
            // Entities are decoded in one pass: &amp;lt; becomes &lt; and is not decoded again,
            // and an unknown entity is kept as written.
            Assert.Equal("a < b > c & \"d\" é", WebUtils.unescapeHTML("a &lt; b &gt; c &amp; &quot;d&quot; &eacute;", 0));
            Assert.Equal("&lt; &unknown; <", WebUtils.unescapeHTML("&amp;lt; &unknown; &lt;", 0));
            // With 3 as the second argument, the first entity stays encoded and only the second is
            // decoded.
            Assert.Equal("&lt; <", WebUtils.unescapeHTML("&lt; &lt;", 3));
            Assert.Equal("a & b", WebUtils.unescapeHTML("a & b", 0));
            // Tags are removed before entities are decoded, so escaped tags survive as literal
            // text.
            Assert.Equal("Tom & <b>Jerry</b>", WebUtils.stripXML("<p class=\"x\">Tom &amp; &lt;b&gt;Jerry&lt;/b&gt;</p>"));
            // A tag that contains a line break is not matched and stays, while <br/> is removed.
            Assert.Equal("<p\n>text", WebUtils.stripXML("<p\n>text<br/>"));
        }

        [Fact]
        public void FileContainsLooksLineByLine()
        {
            java.io.File file = new java.io.File(Write("text.txt", "first line\nsecond line\n"));
            Assert.True(WebUtils.fileContains(file, "second"));
            // The file is searched one line at a time, so text that spans a line break is not
            // found.
            Assert.False(WebUtils.fileContains(file, "line\nsecond"));
            File.Open(Path.Combine(dir, "text.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            // A missing file gives false, and the FileNotFoundException is printed to standard
            // error.
            string printed = ConsoleCapture.Error(() => Assert.False(WebUtils.fileContains(new java.io.File(Path.Combine(dir, "missing.txt")), "x")));
            Assert.Contains("java.io.FileNotFoundException", printed);
        }

        [Fact]
        public void CopiesStreamsAndResourcesAndPrintsTheMissingOnes()
        {
            java.io.File target = new java.io.File(Path.Combine(dir, "copy.txt"));
            WebUtils.copy(new java.net.URL(new Uri(Write("source.txt", "copied")).AbsoluteUri).openStream(), target);
            Assert.Equal("copied", File.ReadAllText(Path.Combine(dir, "copy.txt")));
            string unwritable = ConsoleCapture.Error(() => WebUtils.copy(new java.net.URL(new Uri(Path.Combine(dir, "source.txt")).AbsoluteUri).openStream(), new java.io.File(Path.Combine(dir, "no", "copy.txt"))));
            Assert.Contains("java.io.FileNotFoundException", unwritable);

            // importResource reads from a resources folder beside the test binaries, so the test
            // creates one there.
            string resources = Path.Combine(AppContext.BaseDirectory, "resources");
            Directory.CreateDirectory(resources);
            File.WriteAllText(Path.Combine(resources, "present.txt"), "resource");
            // The missing resource prints a NullPointerException, but the next name in the list is
            // still copied into dir.
            string printed = ConsoleCapture.Error(() => WebUtils.importResource(new java.io.File(dir), "absent.txt", "present.txt"));
            Assert.Contains("java.lang.NullPointerException", printed);
            Assert.Equal("resource", File.ReadAllText(Path.Combine(dir, "present.txt")));
        }

        [Fact]
        public void GetsImagesFromFileAndHttpAddresses()
        {
            java.io.File dest = new java.io.File(Path.Combine(dir, "image.bin"));
            WebUtils.getImageFromUrl(new Uri(Write("image.src", "PNG-file")).AbsoluteUri, dest);
            Assert.Equal("PNG-file", File.ReadAllText(Path.Combine(dir, "image.bin")));

            // Port 0 lets the system pick a free port, which is read and then released so the HTTP
            // listener can bind to it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                int served = 0;
                Task serving = Task.Run(() =>
                {
                    // The server answers thirty requests, each with a body that echoes the request
                    // path, and the test requires all thirty to be handled within thirty seconds.
                    for (; served < 30; served++)
                    {
                        HttpListenerContext context = server.GetContext();
                        byte[] body = System.Text.Encoding.ASCII.GetBytes("PNG-http" + context.Request.Url.AbsolutePath);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                WebUtils.getImageFromUrl("http://127.0.0.1:" + port + "/image.png", dest);
                Assert.True(serving.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(30, served);
            }
            // The HTTP body has replaced the earlier file-based copy in dest.
            Assert.Equal("PNG-http/image.png", File.ReadAllText(Path.Combine(dir, "image.bin")));

            string printed = ConsoleCapture.Error(() => WebUtils.getImageFromUrl(new Uri(Path.Combine(dir, "missing.png")).AbsoluteUri, dest));
            Assert.Contains("java.io.FileNotFoundException", printed);
        }

        [Fact]
        public void ShowBrowserHandsTheAddressToTheDesktop()
        {
            Assert.Equal("browse https://example.org/page?q=1", ConsoleCapture.Out(() => WebUtils.showBrowser("https://example.org/page?q=1")).Trim());
            string opened = null;
            // A malformed address prints UriFormatException to standard error and writes nothing
            // to standard output.
            string printed = ConsoleCapture.Error(() => opened = ConsoleCapture.Out(() => WebUtils.showBrowser("http://[broken")));
            Assert.Equal("", opened);
            Assert.Contains("UriFormatException", printed);
        }

        [Fact]
        public void FormatsSubtitleTimesAndAppendsNodeText()
        {
            // 3725.5 seconds is 1 hour, 2 minutes and 5.5 seconds; -0.25 wraps to a quarter second
            // before midnight.
            Assert.Equal("01:02:05.500", WebUtils.subtitleFormat(3725.5));
            Assert.Equal("23:59:59.750", WebUtils.subtitleFormat(-0.25));
            Assert.Equal("20:31:23.647", WebUtils.subtitleFormat(1e12));

            java.lang.StringBuilder sb = new java.lang.StringBuilder("text: ");
            // toString appends the node's text and returns the same builder; null text content
            // appends nothing.
            Assert.Same(sb, WebUtils.toString(sb, new TextNode { text = "node" }));
            WebUtils.toString(sb, new TextNode());
            Assert.Equal("text: node", sb.toString());
        }
    }
}
