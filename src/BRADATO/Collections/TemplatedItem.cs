/*
 * Node side of an intrusive doubly linked list: each item holds its owning list and its Prev and
 * Next neighbours, which TemplatedList sets through the internal setters. An item starts detached,
 * with all three links null, and the list's Add methods require that state. Removal or clearing
 * detaches it again, so it can be re-added. Remove and the OnAdded/OnRemoved hooks call back into
 * the list.
 */
using System;
using System.Collections.Generic;

namespace BRADATO.Collections
{
    public abstract class TemplatedItem<LIST, ITEM> where LIST : TemplatedList<LIST, ITEM>  where ITEM : TemplatedItem<LIST, ITEM>
    {
        /// <summary>
        /// list
        /// </summary>
        private LIST mList;
        public LIST List
        {
            get { return mList; }
            internal set
            {
                // Attaching to a second list, or attaching null, throws; only Invalidate detaches
                // the item.
                if ((mList != null) || (value == null))
                    throw new ArgumentNullException();

                mList = value;
            }
        }
        /// <summary>
        /// Prev
        /// </summary>
        private ITEM mPrev;
        public ITEM Prev
        {
            get { return mPrev; }
            internal set
            {
                // Replacing a set link with null is allowed; only writing null over null throws.
                if ((mPrev == null) && (value == null))
                    throw new ArgumentNullException();

                mPrev = value;
            }
        }
        /// <summary>
        /// Next
        /// </summary>
        private ITEM mNext;
        public ITEM Next
        {
            get { return mNext; }
            internal set
            {
                if ((mNext == null) && (value == null))
                    throw new ArgumentNullException();

                mNext = value;
            }
        }

        internal void Invalidate()
        {
            mList = null;
            mPrev = null;
            mNext = null;
        }
        internal bool IsInvalid() { return ((mList == null) && (mPrev == null) && (mNext == null)); }

        public virtual ITEM Remove()
        {
            return ((mList == null) ? null : mList.Remove((ITEM)this));
        }

        protected TemplatedItem() { Invalidate(); }
        public virtual void OnAdded(LIST iList) { iList.RaiseAdded((ITEM)this); }
        public virtual void OnRemoved(LIST iList) { iList.RaiseRemoved((ITEM)this); }
    }
}
