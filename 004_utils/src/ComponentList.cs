/*
 * Stacks child components vertically in a Swing panel and keeps track of one selected child.
 * Adding a component puts a mouse listener on it and on every nested JComponent, and each listener
 * points back at the added top-level component. Pressing the mouse anywhere inside calls
 * deselected on the previous selection and selected on the new one. Removing a component strips
 * those listeners recursively.
 */
using System;
using javax.swing;
using java.awt;
using java.awt.@event;
namespace utils
{
	[Serializable]
	public class ComponentList:JPanel
	{
		/// <summary>
		/// Current selection, shared by every listener of this list; null until the first
		/// selection.
		/// </summary>
		internal ListComponent selected;
		
		internal virtual void  addListeners(JComponent component)
		{
			addListeners(component, component);
		}
		
		internal virtual void  removeListeners(JComponent component)
		{
			MouseListener[] mouseListeners = component.getMouseListeners();
			
			int count = mouseListeners.Length;
			for (int index = 0; index < count; index++)
			{
				MouseListener l = mouseListeners[index];
				
				// Only listeners installed by this class are removed; other mouse listeners stay
				// attached.
				if (((object) l) is ComponentList.ComponentMouseListener)
				{
					component.removeMouseListener(l);
				}
			}
			{
				Component[] components = ((Container) component).getComponents();
				
				count = components.Length;
				for (int index = 0; index < count; index++)
				{
					Component c = components[index];
					
					if (c is JComponent)
					{
						removeListeners((JComponent) c);
					}
				}
			}
		}
		
		
		internal virtual void  addListeners(JComponent source, JComponent target)
		{
			// Source stays the top-level component, so a press on a nested child selects its
			// containing row.
			target.addMouseListener(new ComponentList.ComponentMouseListener(this, source));
			{
				Component[] components = ((Container) target).getComponents();
				
				int count = components.Length;
				for (int index = 0; index < count; index++)
				{
					Component c = components[index];
					
					if (c is JComponent)
					{
						addListeners(source, (JComponent) c);
					}
				}
			}
		}
		
		
		public ComponentList()
		{
			this.setLayout(new ListDownLayout());
		}
		
		public override Component add(Component comp)
		{
			// Children must be JComponents; any other Component fails the cast.
			addListeners((JComponent) comp);
			return  base.add(comp);
		}
		
		public override void  remove(Component comp)
		{
			removeListeners((JComponent) comp);
			base.remove(comp);
		}
		
		public virtual void  select(Component c)
		{
			{
				// Selection goes through the listener that add installed, so a component never
				// added here is not selected.
				MouseListener[] mouseListeners = c.getMouseListeners();
				
				int count = mouseListeners.Length;
				for (int index = 0; index < count; index++)
				{
					MouseListener l = mouseListeners[index];
					
					if (((object) l) is ComponentList.ComponentMouseListener)
					{
						((ComponentList.ComponentMouseListener) l).doSelect();
					}
				}
			}
		}
		
		public interface ListComponent
		{
			void  deselected();
			void  selected();
			object getObject();
		}
		
		public class ComponentMouseListener : MouseAdapter
		{
			internal ComponentList owner;
			
			internal JComponent src;
			
			public ComponentMouseListener(ComponentList cl, JComponent src)
			{
				owner = cl;
				this.src = src;
			}
			
			public virtual void  doSelect()
			{
				// Sources that don't implement ListComponent leave the current selection
				// unchanged.
				if (!(src is ComponentList.ListComponent))
				{
					return ;
				}
				ComponentList.ListComponent lc = (ComponentList.ListComponent) src;
				// Selecting the already-selected component calls deselected and then selected on
				// it again.
				if (owner.selected != null)
				{
					owner.selected.deselected();
				}
				owner.selected = lc;
				owner.selected.selected();
			}
			
			public override void  mousePressed(MouseEvent e)
			{
				doSelect();
			}
		}
	}
}
