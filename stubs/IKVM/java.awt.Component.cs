// Stand-in for the Java class library as IKVM exposes it: the java.awt and javax.swing component
// toolkit, java.awt.Desktop and org.w3c.dom.Node. IKVM is not served here and a windowing toolkit
// is not rebuilt: components keep their children, listeners, bounds and sizes and lay out through
// their layout manager; nothing is painted and there is no event thread.
using System;
using System.Collections.Generic;

namespace java.awt
{
    public class Dimension : java.lang.Object
    {
        public int width;
        public int height;

        public Dimension(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public interface LayoutManager
    {
        void layoutContainer(Container parent);
        Dimension preferredLayoutSize(Container parent);
    }

    public class Component : java.lang.Object
    {
        private readonly List<@event.MouseListener> mouseListeners = new List<@event.MouseListener>();
        private Rectangle bounds = new Rectangle(0, 0, 0, 0);
        internal Dimension preferredSize;

        public virtual void addMouseListener(@event.MouseListener l)
        {
            mouseListeners.Add(l);
        }

        public virtual void removeMouseListener(@event.MouseListener l)
        {
            mouseListeners.Remove(l);
        }

        public virtual @event.MouseListener[] getMouseListeners()
        {
            return mouseListeners.ToArray();
        }

        public virtual void setBounds(int x, int y, int width, int height)
        {
            bounds = new Rectangle(x, y, width, height);
        }

        public virtual Rectangle getBounds()
        {
            return new Rectangle(bounds.x, bounds.y, bounds.width, bounds.height);
        }

        public virtual void setPreferredSize(Dimension preferredSize)
        {
            this.preferredSize = preferredSize;
        }

        /// <summary>The size set, else the current size.</summary>
        public virtual Dimension getPreferredSize()
        {
            return preferredSize ?? new Dimension(bounds.width, bounds.height);
        }
    }

    public class Container : Component
    {
        private readonly List<Component> components = new List<Component>();
        private LayoutManager layout;

        public virtual Component add(Component comp)
        {
            components.Add(comp);
            return comp;
        }

        public virtual void remove(Component comp)
        {
            components.Remove(comp);
        }

        public virtual Component[] getComponents()
        {
            return components.ToArray();
        }

        public virtual void setLayout(LayoutManager mgr)
        {
            layout = mgr;
        }

        public virtual void doLayout()
        {
            if (layout != null)
            {
                layout.layoutContainer(this);
            }
        }

        /// <summary>The size set, else the one the layout manager asks for.</summary>
        public override Dimension getPreferredSize()
        {
            return preferredSize == null && layout != null ? layout.preferredLayoutSize(this) : base.getPreferredSize();
        }
    }

    /// <summary>The desktop's web browser is a host program: browse writes the address to standard output.</summary>
    public class Desktop : java.lang.Object
    {
        private static readonly Desktop desktop = new Desktop();

        public static Desktop getDesktop()
        {
            return desktop;
        }

        public virtual void browse(java.net.URI uri)
        {
            Console.Out.WriteLine("browse " + uri.toString());
        }
    }
}

namespace java.awt.@event
{
    public interface MouseListener
    {
        void mousePressed(MouseEvent e);
    }

    public abstract class MouseAdapter : java.lang.Object, MouseListener
    {
        public virtual void mousePressed(MouseEvent e)
        {
        }
    }

    public class MouseEvent : java.lang.Object
    {
        private readonly Component source;

        public MouseEvent(Component source)
        {
            this.source = source;
        }

        public virtual Component getComponent()
        {
            return source;
        }
    }
}

namespace javax.swing
{
    public class JComponent : java.awt.Container
    {
    }

    public class JPanel : JComponent
    {
    }
}

namespace org.w3c.dom
{
    public interface Node
    {
        string getTextContent();
    }
}
