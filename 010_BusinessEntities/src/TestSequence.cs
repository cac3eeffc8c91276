/*
 * The simulator's test tree: a test sequence holds test scripts, a script holds the services it
 * sends (SenderService). TestTreeItem is the common base of the nodes.
 */
using System;
using System.Collections.Generic;

namespace Business.Entities
{
    /// <summary>
    /// A node of the test tree: its name, its parent and its child nodes. IsLogical tells grouping
    /// nodes apart.
    /// </summary>
    public interface ITestSequenceItem
    {
        string Name { get; set; }
        ITestSequenceItem Parent { get; set; }
        IList<ITestSequenceItem> Items { get; set; }
        bool IsLogical { get; }
    }

    /// <summary>
    /// Adds the repeat settings to the node interface. Each concrete node class defines them.
    /// </summary>
    [Serializable]
    public abstract class TestTreeItem : ITestSequenceItem
    {
        public abstract string Name { get; set; }
        public abstract ITestSequenceItem Parent { get; set; }
        public abstract IList<ITestSequenceItem> Items { get; set; }
        public abstract bool IsLogical { get; }
        public abstract bool SupportsRepeating { get; }
        public abstract int RepeatCount { get; set; }
    }

    /// <summary>
    /// A node that only groups other nodes.
    /// </summary>
    [Serializable]
    public abstract class TestContainer : TestTreeItem
    {
        /// <summary>
        /// The child list. addItem and removeItem work on whatever list is held here, including one
        /// assigned through Items. Assigning a list sets no Parent on its entries.
        /// </summary>
        private IList<ITestSequenceItem> _items = new List<ITestSequenceItem>();

        protected TestContainer(string name)
        {
            Name = name;
        }

        public override string Name { get; set; }
        public override ITestSequenceItem Parent { get; set; }

        public override IList<ITestSequenceItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Containers only group their children, so they always report themselves as logical and
        /// repeatable.
        /// </summary>
        public override bool IsLogical
        {
            get { return true; }
        }

        public override bool SupportsRepeating
        {
            get { return true; }
        }

        public override int RepeatCount { get; set; }

        /// <summary>
        /// Sets the back-reference before appending, so the child knows its container. Adding the
        /// same item twice lists it twice.
        /// </summary>
        public void addItem(ITestSequenceItem item)
        {
            item.Parent = this;
            _items.Add(item);
        }

        /// <summary>
        /// Clears Parent only when the item was found. List.Remove takes out just the first
        /// occurrence.
        /// </summary>
        public void removeItem(ITestSequenceItem item)
        {
            if (_items.Remove(item))
                item.Parent = null;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    [Serializable]
    public class TestScript : TestContainer
    {
        public TestScript(string name) : base(name) { }
    }

    [Serializable]
    public class TestSequence : TestContainer
    {
        public TestSequence(string name) : base(name) { }
    }
}
