/*
 * Tests a Graphics2D that forwards calls to two surfaces. Two recording surfaces log each call as
 * tag.method(args) into one shared list, showing which surfaces were reached and in which order.
 * Reflection invokes every public method GraphicsFork declares with made-up arguments. A method
 * that throws UnsupportedOperationException must do so before touching either surface; every other
 * method must reach first and then second with the same arguments, except three queries that ask
 * only second. Results must be second's answers, and the final asserts pin which methods mirror
 * and how many refuse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using java.awt;
using java.awt.font;
using java.awt.geom;
using java.awt.image;
using java.awt.image.renderable;
using java.text;
using Map = java.util.Map;
using utils;
using Xunit;

namespace Tests
{
    public class GraphicsForkTests
    {
        /// <summary>A drawing surface that logs each call with its arguments and answers queries with its own values.</summary>
        private class RecordingSurface : Graphics2D
        {
            /// <summary>
            /// Prefix written before each logged call, telling the two surfaces apart in the shared
            /// log.
            /// </summary>
            private readonly string tag;
            private readonly List<string> log;
            /// <summary>
            /// Return value per return type: bool is true only for the surface tagged second, so a
            /// bool result shows whose answer came back, and object answers with the tag itself.
            /// </summary>
            internal readonly Dictionary<System.Type, object> answers = new Dictionary<System.Type, object>();

            internal RecordingSurface(string tag, List<string> log)
            {
                this.tag = tag;
                this.log = log;
                answers[typeof(bool)] = tag == "second";
                answers[typeof(object)] = tag;
                answers[typeof(GraphicsConfiguration)] = new GraphicsConfiguration();
                answers[typeof(RenderingHints)] = new RenderingHints();
            }

            /// <summary>
            /// CallerMemberName fills in the calling override's name, so each override passes only
            /// its formatted arguments.
            /// </summary>
            private void Log(string args, [CallerMemberName] string name = null)
            {
                log.Add(tag + "." + name + "(" + args + ")");
            }

            /// <summary>
            /// Logs like Log, then returns the stored answer for T, or default(T) when none is
            /// stored, e.g. null for AffineTransform.
            /// </summary>
            private T Answer<T>(string args, [CallerMemberName] string name = null)
            {
                Log(args, name);
                return answers.TryGetValue(typeof(T), out object answer) ? (T)answer : default;
            }

        /// <summary>
        /// Each override formats its arguments with the same interpolation the test uses for the
        /// expected line, so a null argument prints as an empty string on both sides.
        /// </summary>
        public override void draw(Shape s) => Log($"{s}");
        public override bool drawImage(Image img, AffineTransform xform, ImageObserver obs) => Answer<bool>($"{img},{xform},{obs}");
        public override void drawImage(BufferedImage img, BufferedImageOp op, int x, int y) => Log($"{img},{op},{x},{y}");
        public override void drawRenderedImage(RenderedImage img, AffineTransform xform) => Log($"{img},{xform}");
        public override void drawRenderableImage(RenderableImage img, AffineTransform xform) => Log($"{img},{xform}");
        public override void drawString(string str, int x, int y) => Log($"{str},{x},{y}");
        public override void drawString(string str, float x, float y) => Log($"{str},{x},{y}");
        public override void drawString(AttributedCharacterIterator iterator, int x, int y) => Log($"{iterator},{x},{y}");
        public override void drawString(AttributedCharacterIterator iterator, float x, float y) => Log($"{iterator},{x},{y}");
        public override void drawGlyphVector(GlyphVector g, float x, float y) => Log($"{g},{x},{y}");
        public override void fill(Shape s) => Log($"{s}");
        public override bool hit(Rectangle rect, Shape s, bool onStroke) => Answer<bool>($"{rect},{s},{onStroke}");
        /// <summary>
        /// Getters without arguments log an empty argument list, e.g.
        /// second.getDeviceConfiguration().
        /// </summary>
        public override GraphicsConfiguration getDeviceConfiguration() => Answer<GraphicsConfiguration>($"");
        public override void setComposite(Composite comp) => Log($"{comp}");
        public override void setPaint(Paint paint) => Log($"{paint}");
        public override void setStroke(Stroke s) => Log($"{s}");
        public override void setRenderingHint(RenderingHints.Key hintKey, object hintValue) => Log($"{hintKey},{hintValue}");
        public override object getRenderingHint(RenderingHints.Key hintKey) => Answer<object>($"{hintKey}");
        public override void setRenderingHints(Map hints) => Log($"{hints}");
        public override void addRenderingHints(Map hints) => Log($"{hints}");
        public override RenderingHints getRenderingHints() => Answer<RenderingHints>($"");
        public override void translate(int x, int y) => Log($"{x},{y}");
        public override void translate(double tx, double ty) => Log($"{tx},{ty}");
        public override void rotate(double theta) => Log($"{theta}");
        public override void rotate(double theta, double x, double y) => Log($"{theta},{x},{y}");
        public override void scale(double sx, double sy) => Log($"{sx},{sy}");
        public override void shear(double shx, double shy) => Log($"{shx},{shy}");
        public override void transform(AffineTransform Tx) => Log($"{Tx}");
        public override void setTransform(AffineTransform Tx) => Log($"{Tx}");
        public override AffineTransform getTransform() => Answer<AffineTransform>($"");
        public override Paint getPaint() => Answer<Paint>($"");
        public override Composite getComposite() => Answer<Composite>($"");
        public override void setBackground(Color color) => Log($"{color}");
        public override Color getBackground() => Answer<Color>($"");
        public override Stroke getStroke() => Answer<Stroke>($"");
        public override void clip(Shape s) => Log($"{s}");
        public override FontRenderContext getFontRenderContext() => Answer<FontRenderContext>($"");
        public override Graphics create() => Answer<Graphics>($"");
        public override Color getColor() => Answer<Color>($"");
        public override void setColor(Color c) => Log($"{c}");
        public override void setPaintMode() => Log($"");
        public override void setXORMode(Color c1) => Log($"{c1}");
        public override Font getFont() => Answer<Font>($"");
        public override void setFont(Font font) => Log($"{font}");
        public override FontMetrics getFontMetrics(Font f) => Answer<FontMetrics>($"{f}");
        public override Rectangle getClipBounds() => Answer<Rectangle>($"");
        public override void clipRect(int x, int y, int width, int height) => Log($"{x},{y},{width},{height}");
        public override void setClip(int x, int y, int width, int height) => Log($"{x},{y},{width},{height}");
        public override Shape getClip() => Answer<Shape>($"");
        public override void setClip(Shape clip) => Log($"{clip}");
        public override void copyArea(int x, int y, int width, int height, int dx, int dy) => Log($"{x},{y},{width},{height},{dx},{dy}");
        public override void drawLine(int x1, int y1, int x2, int y2) => Log($"{x1},{y1},{x2},{y2}");
        public override void fillRect(int x, int y, int width, int height) => Log($"{x},{y},{width},{height}");
        public override void clearRect(int x, int y, int width, int height) => Log($"{x},{y},{width},{height}");
        public override void drawRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight) => Log($"{x},{y},{width},{height},{arcWidth},{arcHeight}");
        public override void fillRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight) => Log($"{x},{y},{width},{height},{arcWidth},{arcHeight}");
        public override void drawOval(int x, int y, int width, int height) => Log($"{x},{y},{width},{height}");
        public override void fillOval(int x, int y, int width, int height) => Log($"{x},{y},{width},{height}");
        public override void drawArc(int x, int y, int width, int height, int startAngle, int arcAngle) => Log($"{x},{y},{width},{height},{startAngle},{arcAngle}");
        public override void fillArc(int x, int y, int width, int height, int startAngle, int arcAngle) => Log($"{x},{y},{width},{height},{startAngle},{arcAngle}");
        public override void drawPolyline(int[] xPoints, int[] yPoints, int nPoints) => Log($"{xPoints},{yPoints},{nPoints}");
        public override void drawPolygon(int[] xPoints, int[] yPoints, int nPoints) => Log($"{xPoints},{yPoints},{nPoints}");
        public override void fillPolygon(int[] xPoints, int[] yPoints, int nPoints) => Log($"{xPoints},{yPoints},{nPoints}");
        public override bool drawImage(Image img, int x, int y, ImageObserver observer) => Answer<bool>($"{img},{x},{y},{observer}");
        public override bool drawImage(Image img, int x, int y, int width, int height, ImageObserver observer) => Answer<bool>($"{img},{x},{y},{width},{height},{observer}");
        public override bool drawImage(Image img, int x, int y, Color bgcolor, ImageObserver observer) => Answer<bool>($"{img},{x},{y},{bgcolor},{observer}");
        public override bool drawImage(Image img, int x, int y, int width, int height, Color bgcolor, ImageObserver observer) => Answer<bool>($"{img},{x},{y},{width},{height},{bgcolor},{observer}");
        public override bool drawImage(Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, ImageObserver observer) => Answer<bool>($"{img},{dx1},{dy1},{dx2},{dy2},{sx1},{sy1},{sx2},{sy2},{observer}");
        public override bool drawImage(Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, Color bgcolor, ImageObserver observer) => Answer<bool>($"{img},{dx1},{dy1},{dx2},{dy2},{sx1},{sy1},{sx2},{sy2},{bgcolor},{observer}");
        public override void dispose() => Log($"");
        }

        /// <summary>
        /// Methods for which the test expects a call on the second surface only, with no call on
        /// the first.
        /// </summary>
        private static readonly string[] Queries = { "getDeviceConfiguration", "getRenderingHint", "getRenderingHints" };

        [Fact]
        public void MirrorsDrawingToBothSurfacesAndRefusesTheRest()
        {
            List<string> log = new List<string>();
            RecordingSurface first = new RecordingSurface("first", log);
            RecordingSurface second = new RecordingSurface("second", log);
            GraphicsFork fork = new GraphicsFork(first, second);
            List<string> reached = new List<string>();
            // Counts methods that threw UnsupportedOperationException; any other exception escapes
            // the filter and fails the test.
            int refused = 0;
            // DeclaredOnly limits the sweep to the fork's own methods, so inherited members are
            // not invoked.
            foreach (MethodInfo method in typeof(GraphicsFork).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = new object[parameters.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    System.Type type = parameters[i].ParameterType;
                    // Each argument derives from its position i: int gets i + 1, double or float
                    // gets i + 1.5, bool gets true, string gets "s" + i, an int array gets length
                    // i, and every other type gets null. A method taking four ints gets 1, 2, 3,
                    // 4.
                    args[i] = type == typeof(int) ? i + 1 : type == typeof(double) ? i + 1.5 : type == typeof(float) ? i + 1.5f
                        : type == typeof(bool) ? true : type == typeof(string) ? "s" + i : type == typeof(int[]) ? new int[i] : null;
                }
                // Cleared for each method so the log holds only the calls this invocation caused.
                log.Clear();
                object result;
                try
                {
                    result = method.Invoke(fork, args);
                }
                catch (TargetInvocationException e) when (e.InnerException is java.lang.UnsupportedOperationException)
                {
                    Assert.Empty(log);
                    refused++;
                    continue;
                }
                // Rebuilds the argument text with the same {a} formatting the surfaces use, so the
                // strings match exactly.
                string call = method.Name + "(" + string.Join(",", args.Select(a => $"{a}")) + ")";
                // Queries expect only the second surface's line; all other methods expect first
                // and then second, in that order.
                List<string> expected = Queries.Contains(method.Name) ? new List<string>() : new List<string> { "first." + call };
                expected.Add("second." + call);
                // The list comparison also checks the count, so a surface called twice or a
                // missing call fails.
                Assert.Equal(expected, log);
                if (method.ReturnType != typeof(void))
                {
                    // Because the two surfaces give different bool answers, this shows that
                    // results such as hit and drawImage come from the second surface.
                    Assert.Equal(second.answers[method.ReturnType], result);
                }
                reached.Add(method.Name);
            }
            // The ordinal sort makes the joined names independent of culture and of the order
            // reflection returns methods in.
            reached.Sort(System.StringComparer.Ordinal);
            // Overloads appear once each, e.g. four drawString and two translate entries.
            Assert.Equal("addRenderingHints draw drawGlyphVector drawImage drawImage drawRenderableImage drawRenderedImage drawString drawString drawString drawString fill getDeviceConfiguration getRenderingHint getRenderingHints hit rotate rotate setComposite setPaint setRenderingHint setRenderingHints setStroke translate translate", string.Join(" ", reached));
            // 45 more declared methods throw, so the fork declares 25 + 45 = 70 public instance
            // methods.
            Assert.Equal(45, refused);
        }
    }
}
