// Stand-in for the Java class library as IKVM exposes it: java.awt drawing types. IKVM is not
// served here and a renderer is not rebuilt: Graphics and Graphics2D only declare the members that
// GraphicsFork overrides; the surfaces are handed in by the library's caller. The other types are
// empty, except Rectangle.
namespace java.awt
{
    /// <summary>
    /// java.awt.Shape declares getBounds, contains, intersects and getPathIterator; this stub
    /// declares none.
    /// </summary>
    public interface Shape
    {
    }

    public interface Composite
    {
    }

    public interface Paint
    {
    }

    public interface Stroke
    {
    }

    public class Image : java.lang.Object
    {
    }

    /// <summary>
    /// java.awt.Color has constructors from colour components and constants such as BLACK; this
    /// stub has neither.
    /// </summary>
    public class Color : java.lang.Object, Paint
    {
    }

    public class Font : java.lang.Object
    {
    }

    public class FontMetrics : java.lang.Object
    {
    }

    public class GraphicsConfiguration : java.lang.Object
    {
    }

    public class RenderingHints : java.lang.Object
    {
        public class Key : java.lang.Object
        {
        }
    }

    /// <summary>
    /// Unlike java.awt.Rectangle, this stub extends no Rectangle2D, has only the four-int
    /// constructor, and offers none of the geometry methods such as contains, union or intersects.
    /// </summary>
    public class Rectangle : java.lang.Object, Shape
    {
        public int x;
        public int y;
        public int width;
        public int height;

        public Rectangle(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// In java.awt.Graphics, drawRect, draw3DRect, drawChars and create(int, int, int, int) are
    /// concrete and built on the abstract methods; this stub leaves them out entirely.
    /// </summary>
    public abstract class Graphics : java.lang.Object
    {
        public abstract void drawString(string str, int x, int y);
        public abstract void drawString(text.AttributedCharacterIterator iterator, int x, int y);
        public abstract void translate(int x, int y);
        public abstract Graphics create();
        public abstract Color getColor();
        public abstract void setColor(Color c);
        public abstract void setPaintMode();
        public abstract void setXORMode(Color c1);
        public abstract Font getFont();
        public abstract void setFont(Font font);
        public abstract FontMetrics getFontMetrics(Font f);
        public abstract Rectangle getClipBounds();
        public abstract void clipRect(int x, int y, int width, int height);
        public abstract void setClip(int x, int y, int width, int height);
        public abstract Shape getClip();
        public abstract void setClip(Shape clip);
        public abstract void copyArea(int x, int y, int width, int height, int dx, int dy);
        public abstract void drawLine(int x1, int y1, int x2, int y2);
        public abstract void fillRect(int x, int y, int width, int height);
        public abstract void clearRect(int x, int y, int width, int height);
        public abstract void drawRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight);
        public abstract void fillRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight);
        public abstract void drawOval(int x, int y, int width, int height);
        public abstract void fillOval(int x, int y, int width, int height);
        public abstract void drawArc(int x, int y, int width, int height, int startAngle, int arcAngle);
        public abstract void fillArc(int x, int y, int width, int height, int startAngle, int arcAngle);
        public abstract void drawPolyline(int[] xPoints, int[] yPoints, int nPoints);
        public abstract void drawPolygon(int[] xPoints, int[] yPoints, int nPoints);
        public abstract void fillPolygon(int[] xPoints, int[] yPoints, int nPoints);
        public abstract bool drawImage(Image img, int x, int y, image.ImageObserver observer);
        public abstract bool drawImage(Image img, int x, int y, int width, int height, image.ImageObserver observer);
        public abstract bool drawImage(Image img, int x, int y, Color bgcolor, image.ImageObserver observer);
        public abstract bool drawImage(Image img, int x, int y, int width, int height, Color bgcolor, image.ImageObserver observer);
        public abstract bool drawImage(Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, image.ImageObserver observer);
        public abstract bool drawImage(Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, Color bgcolor, image.ImageObserver observer);
        public abstract void dispose();
    }

    public abstract class Graphics2D : Graphics
    {
        public abstract void draw(Shape s);
        public abstract bool drawImage(Image img, geom.AffineTransform xform, image.ImageObserver obs);
        public abstract void drawImage(image.BufferedImage img, image.BufferedImageOp op, int x, int y);
        public abstract void drawRenderedImage(image.RenderedImage img, geom.AffineTransform xform);
        public abstract void drawRenderableImage(image.renderable.RenderableImage img, geom.AffineTransform xform);
        public abstract void drawString(string str, float x, float y);
        public abstract void drawString(text.AttributedCharacterIterator iterator, float x, float y);
        public abstract void drawGlyphVector(font.GlyphVector g, float x, float y);
        public abstract void fill(Shape s);
        public abstract bool hit(Rectangle rect, Shape s, bool onStroke);
        public abstract GraphicsConfiguration getDeviceConfiguration();
        public abstract void setComposite(Composite comp);
        public abstract void setPaint(Paint paint);
        public abstract void setStroke(Stroke s);
        public abstract void setRenderingHint(RenderingHints.Key hintKey, object hintValue);
        public abstract object getRenderingHint(RenderingHints.Key hintKey);
        public abstract void setRenderingHints(util.Map hints);
        public abstract void addRenderingHints(util.Map hints);
        public abstract RenderingHints getRenderingHints();
        public abstract void translate(double tx, double ty);
        public abstract void rotate(double theta);
        public abstract void rotate(double theta, double x, double y);
        public abstract void scale(double sx, double sy);
        public abstract void shear(double shx, double shy);
        public abstract void transform(geom.AffineTransform Tx);
        public abstract void setTransform(geom.AffineTransform Tx);
        public abstract geom.AffineTransform getTransform();
        public abstract Paint getPaint();
        public abstract Composite getComposite();
        public abstract void setBackground(Color color);
        public abstract Color getBackground();
        public abstract Stroke getStroke();
        public abstract void clip(Shape s);
        public abstract font.FontRenderContext getFontRenderContext();
    }
}

namespace java.awt.geom
{
    /// <summary>
    /// java.awt.geom.AffineTransform holds a matrix and methods to combine and apply it; this empty
    /// stub holds none.
    /// </summary>
    public class AffineTransform : java.lang.Object
    {
    }
}

namespace java.awt.image
{
    public interface ImageObserver
    {
    }

    public interface RenderedImage
    {
    }

    public interface BufferedImageOp
    {
    }

    public class BufferedImage : Image, RenderedImage
    {
    }
}

namespace java.awt.image.renderable
{
    public interface RenderableImage
    {
    }
}

namespace java.awt.font
{
    public class GlyphVector : java.lang.Object
    {
    }

    public class FontRenderContext : java.lang.Object
    {
    }
}

namespace java.text
{
    public interface AttributedCharacterIterator
    {
    }
}
