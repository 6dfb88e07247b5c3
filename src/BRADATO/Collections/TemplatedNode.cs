/*
 * Implements a doubly linked list in which every element is of the same node type, so one NODE
 * object can act as a list (Count, First, Final) and as an item (List, Prev, Next). A node is
 * detached when List, Prev and Next are all null. The add methods accept only detached items and
 * set List first, while Remove and Clear detach items again through Invalidate. Each change to the
 * links runs under a lock on the list object, then calls the item's OnAdded or OnRemoved, whose
 * default raises the list's Added or Removed event.
 */
using System;

namespace BRADATO.Collections
{
	/// <summary>
	/// The casts (NODE) this below assume that the derived class passes itself as NODE.
	/// </summary>
	public abstract class TemplatedNode<NODE> where NODE : TemplatedNode<NODE>
	{
		#region Переменные

		/// <summary>
		/// List-side state stays 0 and null while the list is empty; only Clearing can set these
		/// back to empty, because the setters below refuse zero and null.
		/// </summary>
		private Int32 mCount;
		private NODE mFirst;
		private NODE mFinal;

		/// <summary>
		/// Item-side state: when all three are null the node is detached and can be added to a
		/// list.
		/// </summary>
		private NODE mList;
		private NODE mPrev;
		private NODE mNext;

		private event Handler mAdded;
		private event Handler mRemoved;

		#endregion

		#region Делегаты

		/// <summary>
		/// Обработчик события с аргументами
		/// </summary>
		/// <param name="iList">Список</param>
		/// <param name="iItem">Элемент</param>
		public delegate void Handler(NODE iList, NODE iItem);

		#endregion

		#region События

		/// <summary>
		/// Событие "После добавления"
		/// </summary>
		public event Handler Added
		{
			add
			{
				mAdded += value;
			}

			remove
			{
				mAdded -= value;
			}
		}

		/// <summary>
		/// Событие "После удаления"
		/// </summary>
		public event Handler Removed
		{
			add
			{
				mRemoved += value;
			}

			remove
			{
				mRemoved -= value;
			}
		}

		/// <summary>
		/// Вызов обработчиков события "После добавления"
		/// </summary>
		/// <param name="iItem">Элемент списка</param>
		internal void RaiseAdded(NODE iItem)
		{
			// Copying the delegate to a local keeps it from changing between the null check and
			// the call.
			Handler handler = mAdded;
			if (handler != null) handler((NODE) this, iItem);
		}

		/// <summary>
		/// Вызов обработчиков события "После удаления"
		/// </summary>
		/// <param name="iItem">Элемент списка</param>
		internal void RaiseRemoved(NODE iItem)
		{
			Handler handler = mRemoved;
			if (handler != null) handler((NODE) this, iItem);
		}

		#endregion

		#region Construct, Clearing

		/// <summary>
		/// A new node starts as an empty, detached list, so it can be passed straight to the add
		/// methods.
		/// </summary>
		protected TemplatedNode()
		{
			Clearing();
			Invalidate();
		}

		private void Clearing()
		{
			mCount = 0;
			mFirst = null;
			mFinal = null;
		}

		#endregion

		#region Common

		public Int32 Count
		{
			get
			{
				return mCount;
			}

			// Accepts only a count of 1 or more that differs from the current one, so Count += 1
			// and Count -= 1 pass, while dropping to zero must go through Clearing.
			private set
			{
				if (value < 1 || value == mCount) throw new ArgumentOutOfRangeException();

				mCount = value;
			}
		}

		public NODE First
		{
			get
			{
				return mFirst;
			}

			// Throws on null or on the node already stored, which is why emptying the list uses
			// Clearing instead of this setter.
			private set
			{
				if (value == null || value == mFirst) throw new ArgumentNullException();

				mFirst = value;
			}
		}

		public NODE Final
		{
			get
			{
				return mFinal;
			}

			private set
			{
				if (value == null || value == mFinal) throw new ArgumentNullException();

				mFinal = value;
			}
		}

		virtual public void Clear()
		{
			if (Count < 1) return;

			lock (this)
			{
				NODE lItem = First;

				while (lItem != null)
				{
					NODE lPrev = lItem;

					// Next is read before Invalidate nulls it; in the other order the walk would
					// stop after the first node.
					lItem = lItem.Next;

					lPrev.Invalidate();
					lPrev.OnRemoved((NODE) this);
				}

				// The loop detaches only the items and leaves this list's own count and ends
				// untouched, so they are reset here.
				Clearing();
			}
		}

		protected NODE AddFinal(NODE iItem)
		{
			if (iItem == null) throw new ArgumentNullException();
			if (!iItem.IsInvalid()) throw new ArgumentException();

			lock (this)
			{
				// Setting List first marks the item as attached; the List setter throws if the
				// item already had a list.
				iItem.List = (NODE) this;

				// In an empty list the item becomes First and, below, Final; otherwise it is
				// linked behind the old Final.
				if (Count == 0) First = iItem;
				else
				{
					iItem.Prev = Final;
					Final.Next = iItem;
				}

				Final = iItem;
				Count += 1;

				// Runs inside the lock after the links and Count are updated, so handlers see the
				// list already changed.
				iItem.OnAdded((NODE) this);

				return iItem;
			}
		}

		protected NODE AddFirst(NODE iItem)
		{
			if (iItem == null) throw new ArgumentNullException();
			if (!iItem.IsInvalid()) throw new ArgumentException();

			lock (this)
			{
				iItem.List = (NODE) this;

				if (Count == 0) Final = iItem;
				else
				{
					iItem.Next = First;
					First.Prev = iItem;
				}

				First = iItem;
				Count += 1;

				iItem.OnAdded((NODE) this);

				return iItem;
			}
		}

		protected NODE AddAfter(NODE iTodo, NODE iItem)
		{
			if (iTodo == null || iItem == null) throw new ArgumentNullException();
			if (iTodo.IsInvalid() || !iItem.IsInvalid()) throw new ArgumentException();

			lock (this)
			{
				iItem.List = (NODE) this;

				iItem.Prev = iTodo;

				// Example: in A, B, calling AddAfter(A, X) sets X.Prev = A, X.Next = B, B.Prev = X
				// and A.Next = X, and Count goes from 2 to 3; if A is last, X simply becomes
				// Final.
				if (iTodo.Next == null) Final = iItem;
				else
				{
					iItem.Next = iTodo.Next;
					iTodo.Next.Prev = iItem;
				}

				iTodo.Next = iItem;
				Count += 1;

				iItem.OnAdded((NODE) this);

				return iItem;
			}
		}

		protected NODE AddBefore(NODE iTodo, NODE iItem)
		{
			if (iTodo == null || iItem == null) throw new ArgumentNullException();
			if (iTodo.IsInvalid() || !iItem.IsInvalid()) throw new ArgumentException();

			lock (this)
			{
				iItem.List = (NODE) this;

				iItem.Next = iTodo;

				// With no predecessor the anchor is First, so the new item takes its place at the
				// head.
				if (iTodo.Prev == null) First = iItem;
				else
				{
					iItem.Prev = iTodo.Prev;
					iTodo.Prev.Next = iItem;
				}

				iTodo.Prev = iItem;
				Count += 1;

				iItem.OnAdded((NODE) this);

				return iItem;
			}
		}

		virtual public NODE Remove(NODE iItem)
		{
			if (iItem == null) throw new ArgumentNullException();

			lock (this)
			{
				// A sole item is removed by resetting the list, since the Count, First and Final
				// setters refuse 0 and null.
				if (Count == 1) Clearing();
				else
				{
					// Three cases: a middle item is bridged over, the head hands First to its
					// successor, and the tail hands Final to its predecessor.
					if (iItem.Prev != null && iItem.Next != null)
					{
						iItem.Prev.Next = iItem.Next;
						iItem.Next.Prev = iItem.Prev;
					}
					else if (iItem.Prev == null)
					{
						First = iItem.Next;
						iItem.Next.Prev = null;
					}
					else if (iItem.Next == null)
					{
						Final = iItem.Prev;
						iItem.Prev.Next = null;
					}

					Count -= 1;
				}

				// Invalidate clears the item's List, Prev and Next, so the item can be added again
				// later.
				iItem.Invalidate();
				iItem.OnRemoved((NODE) this);

				return iItem;
			}
		}

		#endregion

		#region Dependence

		public NODE List
		{
			get
			{
				return mList;
			}

			private set
			{
				// An item can be attached only while unattached; List returns to null only through
				// Invalidate.
				if (mList != null || value == null) throw new ArgumentNullException();

				mList = value;
			}
		}

		public NODE Prev
		{
			get
			{
				return mPrev;
			}

			private set
			{
				// Rejects writing null over null; replacing a link with null, as Remove does, is
				// allowed.
				if (mPrev == null && value == null) throw new ArgumentNullException();

				mPrev = value;
			}
		}

		public NODE Next
		{
			get
			{
				return mNext;
			}

			private set
			{
				if (mNext == null && value == null) throw new ArgumentNullException();

				mNext = value;
			}
		}

		private void Invalidate()
		{
			mList = null;
			mPrev = null;
			mNext = null;
		}

		private Boolean IsInvalid()
		{
			return mList == null && mPrev == null && mNext == null;
		}

		/// <summary>
		/// A detached node returns null; otherwise the owning list removes the node and returns it.
		/// </summary>
		virtual public NODE Remove()
		{
			return mList == null ? null : mList.Remove((NODE) this);
		}

		#endregion

		#region Virtual

		/// <summary>
		/// Hook for extra work when the item is added; the default raises the list's Added event,
		/// so an override that skips base does not raise it.
		/// </summary>
		public virtual void OnAdded(NODE iList)
		{
			iList.RaiseAdded((NODE) this);
		}

		public virtual void OnRemoved(NODE iList)
		{
			iList.RaiseRemoved((NODE) this);
		}

		#endregion

		#region Array

		public NODE[] Array
		{
			get
			{
				lock (this)
				{
					// Builds a snapshot in forward order, sized by Count and filled under the same
					// lock, so the walk matches that size.
					NODE[] lArray = new NODE[Count];

					Int32 lIndex = 0;
					NODE lItem = First;

					while (lItem != null)
					{
						lArray[lIndex] = lItem;
						lItem = lItem.Next;
						lIndex += 1;
					}

					return lArray;
				}
			}
		}

		#endregion
	}
}
