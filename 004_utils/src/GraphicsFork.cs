/*
 * Mirrors drawing onto two Java2D graphics targets at once by forwarding each supported call to
 * one target and then the other. Calls that change state (paint, stroke, composite, rendering
 * hints, translation, rotation) also go to both, which keeps the two targets in step as long as
 * they start in the same state. Getters that are supported read from the second target only. Every
 * other member, including color, font, clip, scaling, integer primitives and dispose, throws
 * UnsupportedOperationException, so callers have to stick to the Shape-based and transform-based
 * calls.
 */
namespace utils
{
	/// <summary>
	/// Stands in wherever a Graphics2D is expected, so code that renders once produces the same
	/// output on two surfaces without being changed.
	/// </summary>
	public class GraphicsFork : global::java.awt.Graphics2D
	{
		/// <summary>
		/// Receives every forwarded call before the second target; its return values are never
		/// used.
		/// </summary>
		internal global::java.awt.Graphics2D first;

		/// <summary>
		/// Receives every forwarded call after the first target and is the only source for values
		/// returned from the fork.
		/// </summary>
		internal global::java.awt.Graphics2D second;

		/// <summary>
		/// No null check is made here; a null target only fails when the first forwarded call
		/// reaches it.
		/// </summary>
		public GraphicsFork(global::java.awt.Graphics2D first, global::java.awt.Graphics2D second)
			: base()
		{
			this.first = first;
			this.second = second;
		}

		/// <summary>
		/// Order matters for failures: if the first target throws, the second never receives the
		/// shape, and the two outputs differ from then on.
		/// </summary>
		public override void draw(global::java.awt.Shape s)
		{
			first.draw(s);
			second.draw(s);
		}

		/// <summary>
		/// Only the second target's result is returned, so if the first reports the image as
		/// incomplete (false) and the second reports true, the caller sees true.
		/// </summary>
		public override bool drawImage(global::java.awt.Image img, global::java.awt.geom.AffineTransform xform, global::java.awt.image.ImageObserver obs)
		{
			first.drawImage(img, xform, obs);
			return second.drawImage(img, xform, obs);
		}

		/// <summary>
		/// The same filter object is passed to both targets, so the filter is run once per target.
		/// </summary>
		public override void drawImage(global::java.awt.image.BufferedImage img, global::java.awt.image.BufferedImageOp op, int x, int y)
		{
			first.drawImage(img, op, x, y);
			second.drawImage(img, op, x, y);
		}

		/// <summary>
		/// Both targets get the same image and transform, and each applies the transform on top of
		/// its own current transform.
		/// </summary>
		public override void drawRenderedImage(global::java.awt.image.RenderedImage img, global::java.awt.geom.AffineTransform xform)
		{
			first.drawRenderedImage(img, xform);
			second.drawRenderedImage(img, xform);
		}

		public override void drawRenderableImage(global::java.awt.image.renderable.RenderableImage img, global::java.awt.geom.AffineTransform xform)
		{
			first.drawRenderableImage(img, xform);
			second.drawRenderableImage(img, xform);
		}

		/// <summary>
		/// Text is drawn with each target's own font and paint, because setFont and setColor on the
		/// fork throw and cannot bring the two in line.
		/// </summary>
		public override void drawString(string str, int x, int y)
		{
			first.drawString(str, x, y);
			second.drawString(str, x, y);
		}

		/// <summary>
		/// The float overload goes straight through to the float overload on each target, so the
		/// fork never rounds positions.
		/// </summary>
		public override void drawString(string str, float x, float y)
		{
			first.drawString(str, x, y);
			second.drawString(str, x, y);
		}

		public override void drawString(global::java.text.AttributedCharacterIterator iterator, int x, int y)
		{
			first.drawString(iterator, x, y);
			second.drawString(iterator, x, y);
		}

		public override void drawString(global::java.text.AttributedCharacterIterator iterator, float x, float y)
		{
			first.drawString(iterator, x, y);
			second.drawString(iterator, x, y);
		}

		/// <summary>
		/// The glyph vector has already been laid out, so both targets draw the same glyphs at the
		/// given position.
		/// </summary>
		public override void drawGlyphVector(global::java.awt.font.GlyphVector g, float x, float y)
		{
			first.drawGlyphVector(g, x, y);
			second.drawGlyphVector(g, x, y);
		}

		/// <summary>
		/// Fills with each target's current paint, which setPaint keeps the same on both.
		/// </summary>
		public override void fill(global::java.awt.Shape s)
		{
			first.fill(s);
			second.fill(s);
		}

		/// <summary>
		/// Both targets are asked, but the first answer is discarded, so the result reflects only
		/// the second target's clip and transform.
		/// </summary>
		public override bool hit(global::java.awt.Rectangle rect, global::java.awt.Shape s, bool onStroke)
		{
			bool strokeOnly = onStroke;
			first.hit(rect, s, strokeOnly);
			return second.hit(rect, s, strokeOnly);
		}

		/// <summary>
		/// Reports the second target's device; the first may be a different kind of surface.
		/// </summary>
		public override global::java.awt.GraphicsConfiguration getDeviceConfiguration()
		{
			return second.getDeviceConfiguration();
		}

		/// <summary>
		/// Setting the composite on both keeps blending the same on both targets even though
		/// getComposite cannot read it back.
		/// </summary>
		public override void setComposite(global::java.awt.Composite comp)
		{
			first.setComposite(comp);
			second.setComposite(comp);
		}

		/// <summary>
		/// Since java.awt.Color implements Paint, passing a Color here is the way to change color
		/// on both targets, because setColor throws.
		/// </summary>
		public override void setPaint(global::java.awt.Paint paint)
		{
			first.setPaint(paint);
			second.setPaint(paint);
		}

		public override void setStroke(global::java.awt.Stroke s)
		{
			first.setStroke(s);
			second.setStroke(s);
		}

		/// <summary>
		/// Hints go to both targets, but each target decides whether to honour a given hint.
		/// </summary>
		public override void setRenderingHint(global::java.awt.RenderingHints.Key hintKey, object hintValue)
		{
			first.setRenderingHint(hintKey, hintValue);
			second.setRenderingHint(hintKey, hintValue);
		}

		/// <summary>
		/// Reads only the second target, so a hint the first one ignored still shows as set.
		/// </summary>
		public override object getRenderingHint(global::java.awt.RenderingHints.Key hintKey)
		{
			return second.getRenderingHint(hintKey);
		}

		/// <summary>
		/// Replaces all hints on both targets with the same map.
		/// </summary>
		public override void setRenderingHints(global::java.util.Map hints)
		{
			first.setRenderingHints(hints);
			second.setRenderingHints(hints);
		}

		/// <summary>
		/// Merges the map into each target's own hints, so hints that were set differently on the
		/// two targets before stay different.
		/// </summary>
		public override void addRenderingHints(global::java.util.Map hints)
		{
			first.addRenderingHints(hints);
			second.addRenderingHints(hints);
		}

		/// <summary>
		/// Returns the second target's hints only.
		/// </summary>
		public override global::java.awt.RenderingHints getRenderingHints()
		{
			return second.getRenderingHints();
		}

		/// <summary>
		/// Moving the origin on both targets together keeps later draw calls landing at matching
		/// positions.
		/// </summary>
		public override void translate(int x, int y)
		{
			first.translate(x, y);
			second.translate(x, y);
		}

		/// <summary>
		/// The double overload allows sub-pixel offsets and is forwarded as is.
		/// </summary>
		public override void translate(double tx, double ty)
		{
			first.translate(tx, ty);
			second.translate(tx, ty);
		}

		/// <summary>
		/// Rotation is in radians about the current origin of each target.
		/// </summary>
		public override void rotate(double theta)
		{
			first.rotate(theta);
			second.rotate(theta);
		}

		/// <summary>
		/// Rotates about the point (x, y) on each target.
		/// </summary>
		public override void rotate(double theta, double x, double y)
		{
			first.rotate(theta, x, y);
			second.rotate(theta, x, y);
		}

		/// <summary>
		/// Throws, so translate and the two rotate overloads are the only transform changes the
		/// fork supports.
		/// </summary>
		public override void scale(double sx, double sy)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void shear(double shx, double shy)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void transform(global::java.awt.geom.AffineTransform Tx)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, so a transform cannot be replaced on both targets through the fork; that has to
		/// be done on each target directly.
		/// </summary>
		public override void setTransform(global::java.awt.geom.AffineTransform Tx)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, so callers cannot save and restore the transform through the fork and must undo
		/// translate and rotate calls with opposite values.
		/// </summary>
		public override global::java.awt.geom.AffineTransform getTransform()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.Paint getPaint()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.Composite getComposite()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, so clearRect-style behaviour cannot be set up through the fork.
		/// </summary>
		public override void setBackground(global::java.awt.Color color)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.Color getBackground()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.Stroke getStroke()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, as do all the clip members below, so clipping is left to each target.
		/// </summary>
		public override void clip(global::java.awt.Shape s)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.font.FontRenderContext getFontRenderContext()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, so code that derives a child Graphics for nested painting cannot use the fork.
		/// </summary>
		public override global::java.awt.Graphics create()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.Color getColor()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws; a Color can be passed to setPaint instead, which goes to both targets.
		/// </summary>
		public override void setColor(global::java.awt.Color c)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void setPaintMode()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void setXORMode(global::java.awt.Color c1)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.Font getFont()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, as does getFontMetrics, so text layout that depends on font metrics cannot query
		/// the fork.
		/// </summary>
		public override void setFont(global::java.awt.Font font)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.FontMetrics getFontMetrics(global::java.awt.Font f)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.Rectangle getClipBounds()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void clipRect(int x, int y, int width, int height)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void setClip(int x, int y, int width, int height)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override global::java.awt.Shape getClip()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void setClip(global::java.awt.Shape clip)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void copyArea(int x, int y, int width, int height, int dx, int dy)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, as do the other integer-coordinate primitives below; the same geometry drawn as
		/// a Shape through draw or fill reaches both targets.
		/// </summary>
		public override void drawLine(int x1, int y1, int x2, int y2)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void fillRect(int x, int y, int width, int height)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void clearRect(int x, int y, int width, int height)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void drawRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void fillRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void drawOval(int x, int y, int width, int height)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void fillOval(int x, int y, int width, int height)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void drawArc(int x, int y, int width, int height, int startAngle, int arcAngle)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void fillArc(int x, int y, int width, int height, int startAngle, int arcAngle)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void drawPolyline(int[] xPoints, int[] yPoints, int nPoints)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void drawPolygon(int[] xPoints, int[] yPoints, int nPoints)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override void fillPolygon(int[] xPoints, int[] yPoints, int nPoints)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, as do the other position-based image overloads; only the AffineTransform
		/// overload forwards images.
		/// </summary>
		public override bool drawImage(global::java.awt.Image img, int x, int y, global::java.awt.image.ImageObserver observer)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override bool drawImage(global::java.awt.Image img, int x, int y, int width, int height, global::java.awt.image.ImageObserver observer)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override bool drawImage(global::java.awt.Image img, int x, int y, global::java.awt.Color bgcolor, global::java.awt.image.ImageObserver observer)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override bool drawImage(global::java.awt.Image img, int x, int y, int width, int height, global::java.awt.Color bgcolor, global::java.awt.image.ImageObserver observer)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override bool drawImage(global::java.awt.Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, global::java.awt.image.ImageObserver observer)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		public override bool drawImage(global::java.awt.Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, global::java.awt.Color bgcolor, global::java.awt.image.ImageObserver observer)
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}

		/// <summary>
		/// Throws, so the two targets are not released through the fork, and whoever created them
		/// has to dispose each one directly.
		/// </summary>
		public override void dispose()
		{
			throw new global::java.lang.UnsupportedOperationException("Not supported yet.");
		}
	}
}
