namespace utils
{
    /// <summary>
    /// Lays a container's entries down one under another in their order, each at the container's
    /// width and its own preferred height. The preferred size is the widest entry's width by the
    /// sum of the heights.
    /// </summary>
    public class ListDownLayout : java.lang.Object, java.awt.LayoutManager
    {
        public virtual void layoutContainer(java.awt.Container parent)
        {
            int width = parent.getBounds().width;
            int y = 0;
            foreach (java.awt.Component c in parent.getComponents())
            {
                int height = c.getPreferredSize().height;
                c.setBounds(0, y, width, height);
                y += height;
            }
        }

        public virtual java.awt.Dimension preferredLayoutSize(java.awt.Container parent)
        {
            java.awt.Dimension size = new java.awt.Dimension(0, 0);
            foreach (java.awt.Component c in parent.getComponents())
            {
                java.awt.Dimension preferred = c.getPreferredSize();
                size.width = System.Math.Max(size.width, preferred.width);
                size.height += preferred.height;
            }
            return size;
        }
    }
}
