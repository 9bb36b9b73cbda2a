// Stand-in for the Java class library as IKVM exposes it: java.io and java.net. IKVM is not served
// here; this is own code written from the calls in 004_utils, handing the work on to System.IO and
// System.Net. Failures surface as java.io.IOException or FileNotFoundException.
using System;
using System.IO;
using System.Net.Http;

namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    /// <summary>Runs a .NET I/O call and turns its failure into the Java exception.</summary>
    internal static class JavaIO
    {
        internal static T run<T>(Func<T> call, bool opening)
        {
            try
            {
                return call();
            }
            catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException || e is HttpRequestException)
            {
                if (opening)
                {
                    throw new FileNotFoundException(e.Message);
                }
                throw new IOException(e.Message);
            }
        }
    }

    public class File : java.lang.Object
    {
        internal readonly string path;

        public File(string pathname)
        {
            path = pathname;
        }

        public File(File parent, string child)
        {
            path = Path.Combine(parent.path, child);
        }
    }

    public class InputStream : java.lang.Object
    {
        private readonly Stream stream;

        internal InputStream(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>The next byte, or -1 at the end.</summary>
        public virtual int read()
        {
            return JavaIO.run(() => stream.ReadByte(), false);
        }

        /// <summary>Reads up to b.Length bytes; -1 at the end.</summary>
        public virtual int read(byte[] b)
        {
            int count = JavaIO.run(() => stream.Read(b, 0, b.Length), false);
            return count == 0 && b.Length > 0 ? -1 : count;
        }

        public virtual void close()
        {
            stream.Dispose();
        }
    }

    public class OutputStream : java.lang.Object
    {
        internal readonly Stream stream;

        internal OutputStream(Stream stream)
        {
            this.stream = stream;
        }

        public virtual void write(int b)
        {
            JavaIO.run(() => { stream.WriteByte((byte)b); return 0; }, false);
        }

        public virtual void write(byte[] b, int off, int len)
        {
            JavaIO.run(() => { stream.Write(b, off, len); return 0; }, false);
        }

        public virtual void close()
        {
            JavaIO.run(() => { stream.Dispose(); return 0; }, false);
        }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(File file)
            : base(JavaIO.run(() => new FileStream(file.path, FileMode.Create, FileAccess.Write), true))
        {
        }
    }

    public class BufferedOutputStream : OutputStream
    {
        public BufferedOutputStream(OutputStream output)
            : base(new BufferedStream(output.stream))
        {
        }
    }

    public class Reader : java.lang.Object
    {
        internal readonly TextReader reader;

        internal Reader(TextReader reader)
        {
            this.reader = reader;
        }

        public virtual void close()
        {
            reader.Dispose();
        }
    }

    public class FileReader : Reader
    {
        public FileReader(File file)
            : base(JavaIO.run(() => new StreamReader(file.path), true))
        {
        }
    }

    public class BufferedReader : Reader
    {
        public BufferedReader(Reader input)
            : base(input.reader)
        {
        }

        /// <summary>The next line without its line break, or null at the end.</summary>
        public virtual string readLine()
        {
            return JavaIO.run(() => reader.ReadLine(), false);
        }
    }

    public class PrintStream : java.lang.Object
    {
        internal PrintStream()
        {
        }

        /// <summary>Prints the object's text, or "null", and a line break to standard output.</summary>
        public virtual void println(object x)
        {
            Console.Out.WriteLine(x == null ? "null" : x.ToString());
        }
    }
}

namespace java.net
{
    public class URI : java.lang.Object
    {
        private readonly string text;

        /// <summary>Throws for a string that is no URI reference.</summary>
        public URI(string str)
        {
            text = new Uri(str, UriKind.RelativeOrAbsolute).OriginalString;
        }

        public override string toString()
        {
            return text;
        }
    }

    public class URL : java.lang.Object
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Uri uri;

        public URL(string spec)
        {
            if (!Uri.TryCreate(spec, UriKind.Absolute, out uri))
            {
                throw new java.io.IOException("malformed URL: " + spec);
            }
        }

        /// <summary>Opens a file: address as a file and an http: or https: address with a GET request.</summary>
        public virtual java.io.InputStream openStream()
        {
            if (uri.IsFile)
            {
                return new java.io.InputStream(java.io.JavaIO.run(() => File.OpenRead(uri.LocalPath), true));
            }
            HttpResponseMessage response = java.io.JavaIO.run(() => client.Send(new HttpRequestMessage(HttpMethod.Get, uri)), false);
            if (!response.IsSuccessStatusCode)
            {
                throw new java.io.IOException("HTTP " + (int)response.StatusCode + " for " + uri);
            }
            return new java.io.InputStream(response.Content.ReadAsStream());
        }
    }
}
