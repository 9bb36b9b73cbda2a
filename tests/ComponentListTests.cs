/*
 * Tests a Swing list container that selects entries by mouse press. Adding an entry puts one
 * listener on it and on its nested children, and a press inside an entry deselects the old
 * selection and then selects that entry. Removing an entry takes back only the list's own
 * listeners. Entries log to a shared list, so the order of events is asserted exactly, and layout
 * must stack entries at full width.
 */
using System.Collections.Generic;
using java.awt;
using java.awt.@event;
using javax.swing;
using utils;
using Xunit;

namespace Tests
{
    public class ComponentListTests
    {
        /// <summary>
        /// Writes "selected" or "deselected" plus its name into the shared list, so several entries
        /// leave one ordered record.
        /// </summary>
        private class Entry : JPanel, ComponentList.ListComponent
        {
            internal readonly List<string> events;
            private readonly string name;

            internal Entry(string name, List<string> events)
            {
                this.name = name;
                this.events = events;
            }

            public void deselected() { events.Add("deselected " + name); }
            public void selected() { events.Add("selected " + name); }
            public object getObject() { return name; }
        }

        /// <summary>
        /// Listener with no behavior, used only to check that removal leaves listeners the list did
        /// not add in place.
        /// </summary>
        private class OtherListener : MouseAdapter
        {
        }

        /// <summary>
        /// Calls mousePressed directly on every registered listener, so the list reacts before the
        /// next statement runs.
        /// </summary>
        private static void Press(Component c)
        {
            foreach (MouseListener l in c.getMouseListeners())
            {
                l.mousePressed(new MouseEvent(c));
            }
        }

        [Fact]
        public void PressingAnEntryOrItsChildSelectsTheEntry()
        {
            List<string> events = new List<string>();
            ComponentList list = new ComponentList();
            Entry first = new Entry("first", events);
            Entry second = new Entry("second", events);
            JPanel child = new JPanel();
            JPanel grandChild = new JPanel();
            child.add(grandChild);
            first.add(child);
            list.add(first);
            list.add(second);
            // Exactly one listener two levels down: the list reached the grandchild through the
            // child, and only once.
            Assert.Single(grandChild.getMouseListeners());

            Press(grandChild);
            Press(second);
            list.select(first);
            // Selecting an entry that was never added raises no event, so the expected record ends
            // with "selected first".
            list.select(new Entry("never added", events));
            Assert.Equal(new[] { "selected first", "deselected first", "selected second", "deselected second", "selected first" }, events);
            Assert.Equal(new Component[] { first, second }, list.getComponents());
        }

        [Fact]
        public void RemovingAnEntryTakesOnlyTheListsListenersOff()
        {
            List<string> events = new List<string>();
            ComponentList list = new ComponentList();
            Entry entry = new Entry("entry", events);
            JPanel child = new JPanel();
            entry.add(child);
            OtherListener other = new OtherListener();
            child.addMouseListener(other);
            list.add(entry);
            Assert.Equal(2, child.getMouseListeners().Length);

            list.remove(entry);
            Assert.Empty(list.getComponents());
            Assert.Empty(entry.getMouseListeners());
            // Only the foreign listener survives, so a later press selects nothing.
            Assert.Equal(new MouseListener[] { other }, child.getMouseListeners());
            Press(child);
            Assert.Empty(events);
        }

        [Fact]
        public void AnEntryThatIsNoListComponentIsNeverSelected()
        {
            List<string> events = new List<string>();
            ComponentList list = new ComponentList();
            Entry entry = new Entry("entry", events);
            JPanel plain = new JPanel();
            list.add(entry);
            list.add(plain);
            Press(entry);
            Press(plain);
            // Neither the press on plain nor select(plain) deselects the entry: only ListComponent
            // entries take part in selection.
            list.select(plain);
            Assert.Equal(new[] { "selected entry" }, events);
        }

        [Fact]
        public void DoLayoutStacksTheEntriesDown()
        {
            ComponentList list = new ComponentList();
            JPanel top = new JPanel();
            top.setPreferredSize(new Dimension(40, 10));
            JPanel bottom = new JPanel();
            bottom.setPreferredSize(new Dimension(70, 20));
            list.add(top);
            list.add(bottom);
            list.setBounds(0, 0, 100, 50);
            list.doLayout();
            Rectangle a = top.getBounds();
            Rectangle b = bottom.getBounds();
            // Each entry gets the list's full width of 100 and keeps its preferred height; bottom
            // starts at y 10, just below top's height of 10.
            Assert.Equal(new[] { 0, 0, 100, 10 }, new[] { a.x, a.y, a.width, a.height });
            Assert.Equal(new[] { 0, 10, 100, 20 }, new[] { b.x, b.y, b.width, b.height });
            Dimension preferred = list.getPreferredSize();
            // Preferred size is the widest preference, 70, by the summed heights, 10 + 20 = 30.
            Assert.Equal(new[] { 70, 30 }, new[] { preferred.width, preferred.height });
        }
    }
}
