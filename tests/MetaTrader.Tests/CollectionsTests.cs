/*
 * Checks the linked-list bases in BRADATO.Collections through small subclasses that make the
 * protected add methods public. Items and Item log every Added and Removed event as "+name" or
 * "-name", so each test can compare the final order with the order the events fired. The node
 * classes are their own item type, so one object holds children while being a child itself. The
 * Objected types repeat the same checks without type parameters.
 */
using System;
using System.Collections.Generic;
using BRADATO.Collections;
using Xunit;

namespace MetaTrader.Tests
{
    public class CollectionsTests
    {
        /// <summary>
        /// Logs each Added and Removed event in Events. The handlers are attached in the
        /// constructor, so even the first add is recorded.
        /// </summary>
        public class Items : TemplatedList<Items, Item>
        {
            public readonly List<String> Events = new List<String>();
            public Items()
            {
                Added += (l, i) => Events.Add("+" + i.Name);
                Removed += (l, i) => Events.Add("-" + i.Name);
            }
            public Item AtEnd(Item i) { return AddFinal(i); }
            public Item AtStart(Item i) { return AddFirst(i); }
            public Item After(Item t, Item i) { return AddAfter(t, i); }
            public Item Before(Item t, Item i) { return AddBefore(t, i); }
            /// <summary>
            /// Joins the names in Array order, so "0abcxde" reads the whole list from left to
            /// right.
            /// </summary>
            public String Names()
            {
                String s = "";
                foreach (Item i in Array) s += i.Name;
                return s;
            }
        }
        public class Item : TemplatedItem<Items, Item>
        {
            public readonly String Name;
            public Item(String iName) { Name = iName; }
        }

        [Fact]
        public void TemplatedListAddsAtEachEndAndBeside()
        {
            // Traced: b; a b; a b d; a b c d; a b c x d; a b c x d e; then 0 goes in front of
            // First, giving 0abcxde with both end links null.
            Items l = new Items();
            Item b = l.AtEnd(new Item("b"));
            l.AtStart(new Item("a"));
            Item d = l.AtEnd(new Item("d"));
            l.After(b, new Item("c"));
            l.Before(d, new Item("x"));
            l.After(d, new Item("e"));
            l.Before(l.First, new Item("0"));

            Assert.Equal("0abcxde", l.Names());
            Assert.Equal(7, l.Count);
            Assert.Equal("0", l.First.Name);
            Assert.Equal("e", l.Final.Name);
            Assert.Null(l.First.Prev);
            Assert.Null(l.Final.Next);
            // Events follow call order, not list order, since each add raises Added once.
            Assert.Equal("+b +a +d +c +x +e +0", String.Join(" ", l.Events));
        }

        [Fact]
        public void TemplatedListRemovesHeadMiddleTailAndLast()
        {
            Items l = new Items();
            Item a = l.AtEnd(new Item("a")), b = l.AtEnd(new Item("b")),
                c = l.AtEnd(new Item("c")), d = l.AtEnd(new Item("d"));
            l.Events.Clear();

            // An item can unlink itself. Remove returns the item while it is linked and null once
            // it belongs to no list.
            Assert.Same(b, b.Remove());
            Assert.Equal("acd", l.Names());
            // Removing the head and then the tail each move First or Final onto c and clear its
            // outward link.
            l.Remove(a);
            Assert.Same(c, l.First);
            Assert.Null(c.Prev);
            l.Remove(d);
            Assert.Same(c, l.Final);
            Assert.Null(c.Next);
            l.Remove(c);
            Assert.Equal(0, l.Count);
            Assert.Null(l.First);
            Assert.Null(l.Final);
            Assert.Equal("-b -a -d -c", String.Join(" ", l.Events));
            // A removed item's List is null, which is what lets AtEnd accept it again below.
            Assert.Null(b.List);
            Assert.Null(b.Remove());

            // A removed item is free to join again.
            l.AtEnd(b);
            Assert.Equal("b", l.Names());
        }

        [Fact]
        public void TemplatedListClearRaisesRemovedForEach()
        {
            Items l = new Items();
            Item a = l.AtEnd(new Item("a"));
            l.AtEnd(new Item("b"));
            l.Events.Clear();

            // Clear raises Removed for every item from first to last and unlinks each one, leaving
            // List and Next null.
            l.Clear();

            Assert.Equal(0, l.Count);
            Assert.Empty(l.Array);
            Assert.Null(a.List);
            Assert.Null(a.Next);
            Assert.Equal("-a -b", String.Join(" ", l.Events));
        }

        [Fact]
        public void TemplatedListRefusesALinkedItem()
        {
            Items l = new Items(), other = new Items();
            Item a = l.AtEnd(new Item("a"));

            // Each add here fails: a is already linked to a list, x as a target is in no list, and
            // null gets ArgumentNullException.
            Assert.Throws<ArgumentException>(() => other.AtEnd(a));
            Assert.Throws<ArgumentException>(() => l.AtStart(a));
            Assert.Throws<ArgumentException>(() => l.After(new Item("x"), new Item("y")));
            Assert.Throws<ArgumentNullException>(() => l.AtEnd(null));
            // Failed adds change nothing: other stays empty and l logs only its one successful
            // add.
            Assert.Equal(0, other.Count);
            Assert.Equal("+a", String.Join(" ", l.Events));
        }

        /// <summary>
        /// A node is both list and item, so children link to a parent Node and report it through
        /// List.
        /// </summary>
        public class Node : TemplatedNode<Node>
        {
            public Node AtEnd(Node i) { return AddFinal(i); }
            public Node Before(Node t, Node i) { return AddBefore(t, i); }
        }

        [Fact]
        public void TemplatedNodeIsAListOfNodes()
        {
            Node root = new Node(), a = new Node(), b = new Node();
            int added = 0, removed = 0;
            root.Added += (l, i) => added++;
            root.Removed += (l, i) => removed++;

            root.AtEnd(b);
            root.Before(b, a);
            Assert.Equal(new[] { a, b }, root.Array);
            Assert.Same(root, a.List);
            // a already has root as its list, so another node refuses it.
            Assert.Throws<ArgumentException>(() => new Node().AtEnd(a));

            // Both the item-side Remove and Clear raise root's Removed, which makes two of each
            // event.
            a.Remove();
            root.Clear();
            Assert.Equal(0, root.Count);
            Assert.Null(b.List);
            Assert.Equal(2, added);
            Assert.Equal(2, removed);
        }

        public class ObjList : ObjectedList
        {
            public ObjectedItem AtEnd(ObjectedItem i) { return AddFinal(i); }
            public ObjectedItem After(ObjectedItem t, ObjectedItem i) { return AddAfter(t, i); }
        }
        public class ObjItem : ObjectedItem { }

        [Fact]
        public void ObjectedListHoldsObjectedItems()
        {
            ObjList l = new ObjList();
            ObjItem a = new ObjItem(), b = new ObjItem();
            int added = 0, removed = 0;
            l.Added += (s, i) => added++;
            l.Removed += (s, i) => removed++;

            l.AtEnd(b);
            // After(b, a) puts a behind b even though a was created first, so Array reads b, a.
            l.After(b, a);
            Assert.Equal(new ObjectedItem[] { b, a }, l.Array);
            Assert.Throws<ArgumentException>(() => new ObjList().AtEnd(a));

            b.Remove();
            Assert.Same(a, l.First);
            // After Clear the list reports IsCleared and each removed item reports IsInvalid.
            l.Clear();
            Assert.True(l.IsCleared());
            Assert.True(a.IsInvalid());
            Assert.Equal(2, added);
            Assert.Equal(2, removed);
        }

        public class ObjNode : ObjectedNode
        {
            public ObjectedNode AtStart(ObjectedNode i) { return AddFirst(i); }
        }

        [Fact]
        public void ObjectedNodeIsAListOfNodes()
        {
            ObjNode root = new ObjNode(), a = new ObjNode(), b = new ObjNode();
            int added = 0, removed = 0;
            root.Added += (s, i) => added++;
            root.Removed += (s, i) => removed++;

            // Two adds at the start reverse the call order, giving a, b.
            root.AtStart(b);
            root.AtStart(a);
            Assert.Equal(new ObjectedNode[] { a, b }, root.Array);
            Assert.Throws<ArgumentException>(() => new ObjNode().AtStart(a));

            // Removing b through the list leaves a as both First and Final.
            root.Remove(b);
            Assert.Same(a, root.Final);
            root.Clear();
            Assert.True(root.IsCleared());
            Assert.True(a.IsInvalid());
            Assert.Equal(2, added);
            Assert.Equal(2, removed);
        }
    }
}
