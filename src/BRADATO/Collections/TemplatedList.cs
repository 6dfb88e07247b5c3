/*
 * Owning side of the intrusive list: keeps the head, tail and count, and links and unlinks items
 * under a lock on the list object. Added and Removed are raised through each item's
 * OnAdded/OnRemoved hook once the links are in place. Derived lists build their public add
 * operations on the protected Add methods, while Remove, Clear and Array are public. The private
 * setters for Count, First and Final reject null, zero or unchanged values, so the paths that
 * empty the list reset the fields through Clearing.
 */
using System;
using System.Collections.Generic;

namespace BRADATO.Collections
{
    public abstract class TemplatedList<LIST, ITEM> where LIST : TemplatedList<LIST, ITEM> where ITEM : TemplatedItem<LIST, ITEM>
    {
        public delegate void Handler(LIST iList, ITEM iItem);
        private event Handler mAdded;
        private event Handler mRemoved;
        /// <summary>
        /// Added
        /// </summary>
        public event Handler Added
        {
            add { mAdded += value; }
            remove { mAdded -= value; }
        }
        /// <summary>
        /// Removed
        /// </summary>
        public event Handler Removed
        {
            add { mRemoved += value; }
            remove { mRemoved -= value; }
        }
        /// <summary>
        /// The delegate is copied to a local first, so a handler unsubscribed between the check and
        /// the call cannot leave a null to invoke.
        /// </summary>
        internal void RaiseAdded(ITEM iItem)
        {
            Handler handler = mAdded;
            if (handler != null)
                handler((LIST)this, iItem);
        }
        internal void RaiseRemoved(ITEM iItem)
        {
            Handler handler = mRemoved;
            if (handler != null)
                handler((LIST)this, iItem);
        }

        private int mCount;
        private ITEM mFirst;
        private ITEM mFinal;

        protected TemplatedList() { Clearing(); }

        private void Clearing()
        {
            mCount = 0;
            mFirst = null;
            mFinal = null;
        }        

        public int  Count
        {
            get { return mCount; }
            private set
            {
                // Count only moves to a positive, different value, so the step from 1 to 0 goes
                // through Clearing rather than Count--.
                if ((value < 1) || (value == mCount))
                    throw new ArgumentOutOfRangeException();

                mCount = value;
            }
        }
        public ITEM First
        {
            get { return mFirst; }
            private set
            {
                if ((value == null) || (value == mFirst))
                    throw new ArgumentNullException();

                mFirst = value;
            }
        }
        public ITEM Final
        {
            get { return mFinal; }
            private set
            {
                if ((value == null) || (value == mFinal))
                    throw new ArgumentNullException();

                mFinal = value;
            }
        }

        public virtual void Clear()
        {
            ITEM todo;
            ITEM item;

            // Removed handlers run while the lock is held, once per item, from First to Final.
            lock (this)
            {
                if (Count < 1)
                    return;

                todo  = First;
                while (todo != null)
                {
                    item = todo;
                    // Next is read before Invalidate nulls it; otherwise the walk would stop after
                    // the first item.
                    todo = todo.Next;
                    item.Invalidate();
                    item.OnRemoved((LIST)this);
                }
                // Resets count, head and tail directly, since their setters refuse zero and null.
                Clearing();
            }
        }

        protected ITEM AddFinal(ITEM iItem)
        {
            if (iItem == null)
                throw new ArgumentNullException();
            // Only a detached item, with List, Prev and Next all null, may be added; an item still
            // linked throws.
            if (!iItem.IsInvalid())
                throw new ArgumentException();

            lock (this)
            {
                iItem.List = (LIST)this;
                // Trace: on an empty list, AddFinal(a) makes a both First and Final with Count 1;
                // AddFinal(b) then sets b.Prev = a, a.Next = b, Final = b and Count 2.
                if (Count == 0)
                    First = iItem;
                else
                {
                    iItem.Prev = Final;
                    Final.Next = iItem;
                }
                Final = iItem;
                Count++;
                iItem.OnAdded((LIST)this);

                return iItem;
            }
        }
        protected ITEM AddFirst(ITEM iItem)
        {
            if (iItem == null)
                throw new ArgumentNullException();
            if (!iItem.IsInvalid())
                throw new ArgumentException();

            lock (this)
            {
                iItem.List = (LIST)this;
                if (Count == 0)
                    Final = iItem;
                else
                {
                    iItem.Next = First;
                    First.Prev = iItem;
                }
                First = iItem;
                Count++;
                iItem.OnAdded((LIST)this);

                return iItem;
            }
        }

        protected ITEM AddAfter(ITEM iTodo,ITEM iItem)
        {
            if ((iTodo == null) || (iItem == null))
                throw new ArgumentNullException();
            if (iTodo.IsInvalid() || (!iItem.IsInvalid()))
                throw new ArgumentException();

            lock (this)
            {
                iItem.List = (LIST)this;
                iItem.Prev = iTodo;
                // An anchor with no Next is the tail, so the new item becomes Final; otherwise the
                // old successor is relinked to point back at the new item.
                if (iTodo.Next == null)
                    Final = iItem;
                else
                {
                    iItem.Next = iTodo.Next;
                    iTodo.Next.Prev = iItem;
                }
                iTodo.Next = iItem;

                Count++;
                iItem.OnAdded((LIST)this);

                return iItem;
            }
        }
        protected ITEM AddBefore(ITEM iTodo, ITEM iItem)
        {
            if ((iTodo == null) || (iItem == null))
                throw new ArgumentNullException();
            if (iTodo.IsInvalid() || (!iItem.IsInvalid()))
                throw new ArgumentException();

            lock (this)
            {
                iItem.List = (LIST)this;
                iItem.Next = iTodo;
                // Mirror of AddAfter: an anchor with no Prev is the head, so the new item becomes
                // First.
                if (iTodo.Prev == null)
                    First = iItem;
                else
                {
                    iItem.Prev = iTodo.Prev;
                    iTodo.Prev.Next = iItem;
                }
                iTodo.Prev = iItem;

                Count++;
                iItem.OnAdded((LIST)this);

                return iItem;
            }
        }

        public virtual ITEM Remove(ITEM iItem)
        {
            if (iItem == null)
                throw new ArgumentNullException();

            lock (this)
            {
                // The last item is removed through Clearing, as the Count setter would refuse 0
                // and the First and Final setters would refuse null.
                if (Count == 1)
                    Clearing();
                else
                {
                    if ((iItem.Prev != null) && (iItem.Next != null))
                    {
                        iItem.Prev.Next = iItem.Next;
                        iItem.Next.Prev = iItem.Prev;
                    }
                    else if (iItem.Prev == null)
                    {
                        // Head removal: with Count above 1 the head has a Next, which becomes
                        // First and loses its back link.
                        First = iItem.Next;
                        iItem.Next.Prev = null;
                    }
                    else if (iItem.Next == null)
                    {
                        // Tail removal, the mirror case: Prev becomes Final and its forward link
                        // is cleared.
                        Final = iItem.Prev;
                        iItem.Prev.Next = null;
                    }
                    Count--;
                }
                // Detaching lets the item be added again later; Removed handlers see it already
                // unlinked.
                iItem.Invalidate();
                iItem.OnRemoved((LIST)this);

                return iItem;
            }
        }

        public  ITEM[] Array
        {
            get
            {
                ITEM[] array;
                int j;
                ITEM item;

                lock (this)
                {
                    // The snapshot is sized from Count and filled head to tail under the lock, so
                    // it reflects one consistent state; later list changes do not alter the
                    // returned array.
                    array   = new ITEM[Count];
                    j       = 0;
                    item = First;
                    while (item != null)
                    {
                        array[j]    = item;
                        item        = item.Next; 
                        j++;
                    }

                    return array;
                }
            }
        }
    }
}
