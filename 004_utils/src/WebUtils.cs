/*
 * Static helpers for file, web and text jobs, written against the Java class library through IKVM.
 * The static constructor fills a shared entity table and a UTC time formatter before any method
 * runs. unescapeHTML reads that table, and stripXML calls it once tags are removed. copy writes a
 * stream into a file and is fed class-path resources by importResource. The I/O and browser
 * methods print a caught Java exception's stack trace instead of passing it on, while an exception
 * that maps to no Java exception is rethrown.
 */
using IKVM.Runtime;
using ikvm.@internal;

namespace utils
{
    public class WebUtils : java.lang.Object
    {
        /// <summary>
        /// Set once in the static constructor and reused by every subtitleFormat call.
        /// </summary>
        private static readonly java.text.SimpleDateFormat timeFormat;

        /// <summary>
        /// Keys are whole entities including the '&amp;' and ';', and lookup is case-sensitive, so
        /// "&amp;Auml;" and "&amp;auml;" are separate entries and "&amp;LT;" matches nothing.
        /// </summary>
        private static java.util.HashMap htmlEntities;

        /// <summary>
        /// Left null until the first GetCallerId call, which then keeps the instance it made.
        /// </summary>
        private static CallerID callerId;

        public static void copy(java.io.InputStream @in, java.io.File dst)
        {
            java.io.FileOutputStream anOut = null;
            byte[] arr;
            int len;
            try
            {
                anOut = new java.io.FileOutputStream(dst);

                arr = new byte[1024];
                // read gives -1 at end of stream; the "> 0" test also stops on a zero-byte read.
                while ((len = @in.read(arr)) > 0)
                    ((java.io.OutputStream)anOut).write(arr, 0, len);
                @in.close();
                ((java.io.OutputStream)anOut).close();
            }
            catch (java.io.IOException ee)
            {
                java.io.IOException ex = ByteCodeHelper.MapException<java.io.IOException>(ee, ByteCodeHelper.MapFlags.NoRemapping);
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            finally
            {
                // Closing here as well releases both streams when the copy fails partway.
                if (@in != null)
                    @in.close();
                if (anOut != null)
                    ((java.io.OutputStream)anOut).close();
            }
        }

        /// <summary>
        /// Replaces known entities from start onward, one per recursive call, and leaves unknown
        /// ones in place. Example: "a &amp;lt; b" from 0 finds '&amp;' at 2 and ';' at 5.
        /// "&amp;lt;" becomes "&lt;", giving "a &lt; b", and the search resumes at 3, where no
        /// '&amp;' remains. Recursion depth grows with the number of '&amp;' characters.
        /// </summary>
        public static string unescapeHTML(string source, int start)
        {
            int num = java.lang.String.instancehelper_indexOf(source, "&", start);

            if (num > -1)
            {
                // The first ';' after the '&' may close a later entity. In "a & b &lt;" the first
                // '&' pairs with the ';' of "&lt;", the text "& b &lt;" is not in the table, and
                // the scan moves on one character to find "&lt;".
                int num2 = java.lang.String.instancehelper_indexOf(source, ";", num);

                // With no ';' after the '&', indexOf gives -1 and the source is returned
                // unchanged, since no later entity could be closed either.
                if (num2 > num)
                {
                    string text = java.lang.String.instancehelper_substring(source, num, num2 + 1);

                    string text2 = (string)htmlEntities.get((object)text);

                    if (text2 != null)
                    {
                        source = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(java.lang.String.instancehelper_substring(source, 0, num)).append(text2).toString())
                            .append(java.lang.String.instancehelper_substring(source, num2 + 1)).toString();
                        // Resuming at num + 1 keeps a decoded '&' from being read again, so
                        // "&amp;lt;" becomes "&lt;", not "<".
                        return unescapeHTML(source, num + 1);
                    }

                    // Stepping past only this '&' means an entity that starts inside the unmatched
                    // text is still found.
                    return unescapeHTML(source, num + 1);
                }
            }

            // Reached when no '&' exists at or after start, which ends the recursion.
            return source;
        }

        /// <summary>
        /// Runs once before the class is first used, so every static method sees the filled entity
        /// table and the configured formatter.
        /// </summary>
        static WebUtils()
        {
            // "SSS" prints the milliseconds. UTC keeps epoch milliseconds from being shifted by
            // the local zone.
            timeFormat = new java.text.SimpleDateFormat("HH:mm:ss.SSS");
            timeFormat.setTimeZone(java.util.TimeZone.getTimeZone("UTC"));

            htmlEntities = new java.util.HashMap();
            htmlEntities.put((object)"&lt;", (object)"<");
            htmlEntities.put((object)"&gt;", (object)">");
            htmlEntities.put((object)"&amp;", (object)"&");
            htmlEntities.put((object)"&quot;", (object)"\"");

            htmlEntities.put((object)"&agrave;", (object)"à");
            htmlEntities.put((object)"&Agrave;", (object)"À");
            htmlEntities.put((object)"&acirc;", (object)"â");
            htmlEntities.put((object)"&auml;", (object)"ä");
            htmlEntities.put((object)"&Auml;", (object)"Ä");
            htmlEntities.put((object)"&Acirc;", (object)"Â");
            htmlEntities.put((object)"&aring;", (object)"å");
            htmlEntities.put((object)"&Aring;", (object)"Å");
            htmlEntities.put((object)"&aelig;", (object)"æ");
            htmlEntities.put((object)"&AElig;", (object)"Æ");
            htmlEntities.put((object)"&ccedil;", (object)"ç");
            htmlEntities.put((object)"&Ccedil;", (object)"Ç");
            htmlEntities.put((object)"&eacute;", (object)"é");
            htmlEntities.put((object)"&Eacute;", (object)"É");
            htmlEntities.put((object)"&egrave;", (object)"è");
            htmlEntities.put((object)"&Egrave;", (object)"È");
            htmlEntities.put((object)"&ecirc;", (object)"ê");
            htmlEntities.put((object)"&Ecirc;", (object)"Ê");
            htmlEntities.put((object)"&euml;", (object)"ë");
            htmlEntities.put((object)"&Euml;", (object)"Ë");
            htmlEntities.put((object)"&iuml;", (object)"ï");
            htmlEntities.put((object)"&Iuml;", (object)"Ï");
            htmlEntities.put((object)"&ocirc;", (object)"ô");
            htmlEntities.put((object)"&Ocirc;", (object)"Ô");
            htmlEntities.put((object)"&ouml;", (object)"ö");
            htmlEntities.put((object)"&Ouml;", (object)"Ö");
            htmlEntities.put((object)"&oslash;", (object)"ø");
            htmlEntities.put((object)"&Oslash;", (object)"Ø");
            htmlEntities.put((object)"&szlig;", (object)"ß");
            htmlEntities.put((object)"&ugrave;", (object)"ù");
            htmlEntities.put((object)"&Ugrave;", (object)"Ù");
            htmlEntities.put((object)"&ucirc;", (object)"û");
            htmlEntities.put((object)"&Ucirc;", (object)"Û");
            htmlEntities.put((object)"&uuml;", (object)"ü");
            htmlEntities.put((object)"&Uuml;", (object)"Ü");
            htmlEntities.put((object)"&nbsp;", (object)" ");
            htmlEntities.put((object)"&copy;", (object)"©");
            htmlEntities.put((object)"&reg;", (object)"®");
            htmlEntities.put((object)"&euro;", (object)"€");
        }

        public WebUtils()
        {
        }

        /// <summary>
        /// FileReader reads the file with the platform default charset. readLine strips line
        /// terminators, so a search string that spans a line break is never found. Any Java
        /// exception, such as a missing file, is printed and the result is false.
        /// </summary>
        public static bool fileContains(java.io.File @file, string @string)
        {
            java.io.BufferedReader bufferedReader = null;
            string text;
            try
            {
                bufferedReader = new java.io.BufferedReader(new java.io.FileReader(@file));

                while ((text = bufferedReader.readLine()) != null)
                {
                    if (java.lang.String.instancehelper_contains(text, java.lang.CharSequence.Cast(@string)))
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception ee)
            {
                java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(ee, ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }

                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            finally
            {
                // Also runs on the early return, so the reader is closed when a match is found.
                if (bufferedReader != null)
                    bufferedReader.close();
            }

            return false;
        }

        /// <summary>
        /// java.awt.Desktop is found, and getDesktop and browse are called, by reflection only. A
        /// missing class, an unsupported desktop or a malformed url all end up as a caught
        /// exception that is printed.
        /// </summary>
        public static void showBrowser(string url)
        {
            java.lang.Class @class;
            object obj;
            try
            {
                // Each reflective call is given the class's shared CallerID.
                @class = java.lang.Class.forName("java.awt.Desktop", GetCallerId());
                obj = @class.getMethod("getDesktop", new java.lang.Class[0], GetCallerId()).invoke(null, new object[0], GetCallerId());

                // browse is looked up on the runtime class of the object getDesktop returned, with
                // a single URI parameter.
                java.lang.Object.instancehelper_getClass(obj).getMethod("browse", new java.lang.Class[]
                {
                    ClassLiteral<java.net.URI>.Value
                }, GetCallerId()).invoke(obj, new object[]
                {
                    new java.net.URI(url)
                }, GetCallerId());
            }
            catch (System.Exception ee)
            {
                java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(ee, ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }

                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Each name is read from "/resources/&lt;name&gt;" and written to a file of the same name
        /// under destDir. A missing resource yields a null stream. copy then creates an empty
        /// destination file and fails with a NullPointerException, which this loop prints before
        /// moving to the next name.
        /// </summary>
        public static void importResource(java.io.File destDir, params string[] names)
        {
            foreach (string text in names)
            {
                java.io.InputStream file_input_stream;
                try
                {
                    // The leading '/' makes the path absolute on the class path rather than
                    // relative to this class's package.
                    file_input_stream = ClassLiteral<WebUtils>.Value.getResourceAsStream(new java.lang.StringBuilder().append("/resources/").append(text).toString());
                    copy(file_input_stream, new java.io.File(destDir, text));
                }
                catch (System.Exception ee)
                {
                    java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(ee, ByteCodeHelper.MapFlags.None);
                    if (ex == null)
                    {
                        throw;
                    }

                    java.lang.Throwable.instancehelper_printStackTrace(ex);
                }
            }
        }

        public static void getImageFromUrl(string location, java.io.File dest)
        {
            java.io.InputStream inputStream = null;
            java.io.BufferedOutputStream bufferedOutputStream = null;
            try
            {
                // Runs 30 passes. Each one reopens the URL and truncates dest, so the file holds
                // what the last completed pass wrote.
                for (int i = 1; i < 31; i++)
                {
                    java.net.URL url = new java.net.URL(location);
                    inputStream = url.openStream();
                    bufferedOutputStream = new java.io.BufferedOutputStream(new java.io.FileOutputStream(dest));

                    int i2;
                    // read gives one byte as 0 to 255, or -1 at the end; the buffered stream
                    // groups these single-byte writes.
                    while ((i2 = inputStream.read()) != -1)
                        ((java.io.OutputStream)bufferedOutputStream).write(i2);
                    ((java.io.OutputStream)bufferedOutputStream).close();
                    inputStream.close();
                }
            }
            catch (System.Exception ee)
            {
                java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(ee, ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }

                // An exception on any pass skips the remaining passes.
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            finally
            {
                // Closes whatever a failed pass left open.
                if (inputStream != null)
                    inputStream.close();
                if (bufferedOutputStream != null)
                    ((java.io.OutputStream)bufferedOutputStream).close();
            }
        }

        public static string stripXML(string @in)
        {
            // The lazy ".*?" removes each tag on its own, but '.' does not match line breaks, so a
            // tag split across lines stays. Entities are decoded after tags are removed, so
            // "&lt;b&gt;" ends up as the literal text "<b>".
            return unescapeHTML(java.lang.String.instancehelper_replaceAll(@in, "\\<.*?\\>", ""), 0);
        }

        /// <summary>
        /// getTextContent on an element joins the text of all its descendants without the tags.
        /// Document and doctype nodes return null and add nothing. The same builder is returned for
        /// chaining.
        /// </summary>
        public static java.lang.StringBuilder toString(java.lang.StringBuilder sb, org.w3c.dom.Node node)
        {
            string textContent = node.getTextContent();

            if (textContent != null)
            {
                sb.append(textContent);
            }

            return sb;
        }

        public static string subtitleFormat(double seconds)
        {
            // d2i truncates toward zero and clamps to the int range, so inputs are capped near 596
            // hours. HH also wraps every 24 hours. Example: 3725.5 s gives 3725500 ms, formatted
            // as "01:02:05.500". Negative input falls before the epoch: -1 s gives "23:59:59.000".
            return timeFormat.format(new java.util.Date((long)ByteCodeHelper.d2i(seconds * 1000d)));
        }

        /// <summary>
        /// Not synchronized, so threads racing on the first call may each create an instance before
        /// one is kept.
        /// </summary>
        private static CallerID GetCallerId()
        {
            if ((object)callerId == null)
            {
                callerId = new DefaultCallerId();
            }

            return callerId;
        }

        /// <summary>
        /// An empty subclass that gives GetCallerId a concrete CallerID to create.
        /// </summary>
        private sealed class DefaultCallerId : CallerID
        {
            internal DefaultCallerId()
            {
            }
        }
    }
}
