/*
 * Implements a doubly linked list in which the list and its members are the same type: an
 * ObjectedNode can act as a list, holding First, Final and Count, and as a member, holding List,
 * Prev and Next. The protected Add methods link a detached node, raise Count and then call the
 * node's OnAdded, whose default raises the list's Added event. Remove and Clear unlink the node,
 * detach it and call OnRemoved, which raises Removed. Adds, removals, Clear and the Array snapshot
 * all lock the list object. ObjectedItem carries only the member half, for lists of type
 * ObjectedList.
 */
using System;
using System.Collections.Generic;

namespace BRADATO.Collections
{
  public abstract class ObjectedNode
  {
    /// <summary>
    /// Handlers receive the list that changed first and the node added to or removed from it
    /// second.
    /// </summary>
    public delegate void
    Handler(ObjectedNode iList,
            ObjectedNode iItem);

    /// <summary>
    /// Number of linked members, changed by the Add methods, Remove and Clearing.
    /// </summary>
    private int
    mCount;

    private ObjectedNode
    mFirst,
    mFinal;

    private event Handler
    mAdded,
    mRemoved;

    public event Handler
    Added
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

    public event Handler
    Removed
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
    /// The delegate is copied to a local before the null test, so a handler removed by another
    /// thread between the test and the call cannot leave a null to invoke.
    /// </summary>
    internal
    void
    RaiseAdded(ObjectedNode iItem)
    {
      Handler
      handler = mAdded;
      if (handler != null)
        handler(this, iItem);
    }

    internal
    void
    RaiseRemoved(ObjectedNode iItem)
    {
      Handler
      handler = mRemoved;
      if (handler != null)
        handler(this, iItem);
    }

    /// <summary>
    /// Starts both as an empty list and as a detached node, which is the state IsInvalid reports
    /// and the Add methods require of an incoming node.
    /// </summary>
    protected
    ObjectedNode()
    {
      Clearing();
      Invalidate();
    }

    private
    void
    Clearing()
    {
      mCount = 0;
      mFirst = null;
      mFinal = null;
    }

    public
    bool
    IsCleared()
    {
      return
        mCount == 0 &&
        mFirst == null &&
        mFinal == null;
    }

    public
    int
    Count
    {
      get { return mCount; }
      // Values below 1 and unchanged values throw, so Count moves only by the ++ and -- in the Add
      // methods and Remove. Emptying goes through Clearing, which writes mCount directly; for that
      // reason Remove with Count 1 takes the Clearing branch, since setting 0 here would throw.
      private set
      {
        if (value < 1 ||
            value == mCount)
          throw new ArgumentOutOfRangeException();

        mCount = value;
      }
    }

    public
    ObjectedNode
    First
    {
      get { return mFirst; }
      private set
      {
        if (value == null ||
            value == mFirst)
          throw new ArgumentNullException();

        mFirst = value;
      }
    }

    public
    ObjectedNode
    Final
    {
      get { return mFinal; }
      private set
      {
        if (value == null ||
            value == mFinal)
          throw new ArgumentNullException();

        mFinal = value;
      }
    }

    /// <summary>
    /// An empty list returns at once. Next is read before Invalidate because Invalidate nulls it,
    /// which would stop the walk after the first node. Each node is detached before its OnRemoved
    /// runs, and the list fields are reset only after the walk.
    /// </summary>
    public
    virtual
    void
    Clear()
    {
      if (Count < 1)
        return;

      lock (this)
      {
        ObjectedNode
        lItem = First,
        lPrev;

        while (lItem != null)
        {
          lPrev = lItem;
          lItem = lItem.Next;

          lPrev.Invalidate();
          lPrev.OnRemoved(this);
        }

        Clearing();
      }
    }

    /// <summary>
    /// Only a detached node is accepted, as checked by IsInvalid. List is set first, then the links
    /// and Final. OnAdded runs last, inside the lock, so Added handlers see the node already linked
    /// and counted.
    /// </summary>
    protected
    ObjectedNode
    AddFinal(ObjectedNode iItem)
    {
      if (iItem == null)
        throw new ArgumentNullException();
      if (!iItem.IsInvalid())
        throw new ArgumentException();

      lock (this)
      {
        iItem.List = this;

        if (Count == 0)
          First = iItem;
        else
        {
          iItem.Prev = Final;
          Final.Next = iItem;
        }

        Final =
          iItem;

        Count ++;

        iItem.OnAdded(this);
        return
          iItem;
      }
    }

    /// <summary>
    /// Mirror of AddFinal: on an empty list the node also becomes Final; otherwise it goes before
    /// the old First.
    /// </summary>
    protected
    ObjectedNode
    AddFirst(ObjectedNode iItem)
    {
      if (iItem == null)
        throw new ArgumentNullException();
      if (!iItem.IsInvalid())
        throw new ArgumentException();

      lock (this)
      {
        iItem.List = this;

        if (Count == 0)
          Final = iItem;
        else
        {
          iItem.Next = First;
          First.Prev = iItem;
        }

        First =
          iItem;

        Count ++;

        iItem.OnAdded(this);
        return
          iItem;
      }
    }

    /// <summary>
    /// iTodo must be linked and iItem detached. For a list A, B, AddAfter(A, X) sets X.Prev to A,
    /// X.Next to B, B.Prev to X and A.Next to X, giving A, X, B with Count 3. When iTodo is the
    /// last node, X becomes Final instead.
    /// </summary>
    protected
    ObjectedNode
    AddAfter(ObjectedNode iTodo,
             ObjectedNode iItem)
    {
      if (iTodo == null ||
          iItem == null)
        throw new ArgumentNullException();
      if (iTodo.IsInvalid() ||
          !iItem.IsInvalid())
        throw new ArgumentException();

      lock (this)
      {
        iItem.List = this;
        iItem.Prev = iTodo;

        if (iTodo.Next == null)
          Final = iItem;
        else
        {
          iItem.Next = iTodo.Next;
          iTodo.Next.Prev = iItem;
        }

        iTodo.Next = iItem;

        Count ++;

        iItem.OnAdded(this);
        return
          iItem;
      }
    }

    /// <summary>
    /// Mirror of AddAfter; when iTodo has no Prev, the new node becomes First.
    /// </summary>
    protected
    ObjectedNode
    AddBefore(ObjectedNode iTodo,
              ObjectedNode iItem)
    {
      if (iTodo == null ||
          iItem == null)
        throw new ArgumentNullException();
      if (iTodo.IsInvalid() ||
          !iItem.IsInvalid())
        throw new ArgumentException();

      lock (this)
      {
        iItem.List = this;
        iItem.Next = iTodo;

        if (iTodo.Prev == null)
          First = iItem;
        else
        {
          iItem.Prev = iTodo.Prev;
          iTodo.Prev.Next = iItem;
        }

        iTodo.Prev = iItem;

        Count ++;

        iItem.OnAdded(this);
        return
          iItem;
      }
    }

    /// <summary>
    /// With one member, the whole list is reset through Clearing. Otherwise the node is unlinked as
    /// a middle, first or last node, which patches the neighbour's link and First or Final. The
    /// node is then detached and its OnRemoved raises Removed.
    /// </summary>
    public
    virtual
    ObjectedNode
    Remove(ObjectedNode iItem)
    {
      if (iItem == null)
        throw new ArgumentNullException();

      lock (this)
      {
        if (Count == 1)
          Clearing();
        else
        {
          if (iItem.Prev != null &&
              iItem.Next != null)
          {
            iItem.Prev.Next = iItem.Next;
            iItem.Next.Prev = iItem.Prev;
          }
          else
          if (iItem.Prev == null)
          {
            First = iItem.Next;
            iItem.Next.Prev = null;
          }
          else
          if (iItem.Next == null)
          {
            Final = iItem.Prev;
            iItem.Prev.Next = null;
          }

          Count --;
        }

        iItem.Invalidate();
        iItem.OnRemoved(this);
        return
          iItem;
      }
    }

    private
    ObjectedNode
    mList;

    public
    ObjectedNode
    List
    {
      get { return mList; }
      // Throws when the node already has a list, so List is set once per attachment; Invalidate
      // clears mList directly to allow the next one.
      private set
      {
        if (mList != null ||
            value == null)
          throw new ArgumentNullException();

        mList = value;
      }
    }

    private
    ObjectedNode
    mPrev;

    public
    ObjectedNode
    Prev
    {
      get { return mPrev; }
      // A null write throws only when the link is already null, so setting null must clear an
      // existing link, as Remove does.
      private set
      {
        if (mPrev == null &&
            value == null)
          throw new ArgumentNullException();

        mPrev = value;
      }
    }

    private
    ObjectedNode
    mNext;

    public
    ObjectedNode
    Next
    {
      get { return mNext; }
      private set
      {
        if (mNext == null &&
            value == null)
          throw new ArgumentNullException();

        mNext = value;
      }
    }

    private
    void
    Invalidate()
    {
      mList = null;
      mPrev = null;
      mNext = null;
    }

    public
    bool
    IsInvalid()
    {
      return
        mList == null &&
        mPrev == null &&
        mNext == null;
    }

    /// <summary>
    /// Detaches through the owning list's Remove; returns null for a node that belongs to no list.
    /// </summary>
    public
    virtual
    ObjectedNode
    Remove()
    {
      if (mList != null)
        return
          mList.Remove(this);
      return null;
    }

    /// <summary>
    /// Overrides can add work for a node entering a list; the Added event fires only through this
    /// base call.
    /// </summary>
    public
    virtual
    void
    OnAdded(ObjectedNode iList)
    {
      iList.RaiseAdded(this);
    }

    public
    virtual
    void
    OnRemoved(ObjectedNode iList)
    {
      iList.RaiseRemoved(this);
    }

    /// <summary>
    /// Snapshot of the members in order from First to Final. It is taken under the lock, so the
    /// length read from Count matches the walk.
    /// </summary>
    public
    ObjectedNode[]
    Array
    {
      get
      {
        ObjectedNode[]
        lArray;

        lock (this)
        {
          lArray = new ObjectedNode[Count];

          int
          lIndex = 0;
          ObjectedNode
          lItem = First;

          while (lItem != null)
          {
            lArray[lIndex] = lItem;
            lItem = lItem.Next;
            lIndex ++;
          }
        }
        return
          lArray;
      }
    }
  }

  /// <summary>
  /// Member half alone, with the same List, Prev and Next rules as ObjectedNode; the internal
  /// setters leave the linking to code in the same assembly.
  /// </summary>
  public abstract class ObjectedItem
  {
    protected
    ObjectedItem()
    {
      Invalidate();
    }

    private
    ObjectedList
    mList;

    public
    ObjectedList
    List
    {
      get { return mList; }
      internal set
      {
        if (mList != null ||
            value == null)
          throw new ArgumentNullException();

        mList = value;
      }
    }

    private
    ObjectedItem
    mPrev;

    public
    ObjectedItem
    Prev
    {
      get { return mPrev; }
      internal set
      {
        if (mPrev == null &&
            value == null)
          throw new ArgumentNullException();

        mPrev = value;
      }
    }

    private
    ObjectedItem
    mNext;

    public
    ObjectedItem
    Next
    {
      get { return mNext; }
      internal set
      {
        if (mNext == null &&
            value == null)
          throw new ArgumentNullException();

        mNext = value;
      }
    }

    internal
    void
    Invalidate()
    {
      mList = null;
      mPrev = null;
      mNext = null;
    }

    public
    bool
    IsInvalid()
    {
      return
        mList == null &&
        mPrev == null &&
        mNext == null;
    }

    /// <summary>
    /// Delegates to the owning ObjectedList's Remove; returns null when the item belongs to no
    /// list.
    /// </summary>
    public
    virtual
    ObjectedItem
    Remove()
    {
      if (mList != null)
        return
          mList.Remove(this);
      return null;
    }

    public
    virtual
    void
    OnAdded(ObjectedList iList)
    {
      iList.RaiseAdded(this);
    }

    public
    virtual
    void
    OnRemoved(ObjectedList iList)
    {
      iList.RaiseRemoved(this);
    }
  }
}
