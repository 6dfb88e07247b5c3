/*
 * Keeps, for one ClasterMono, a list of pairs that link it to other ClasterMono objects; Append
 * adds at most one pair per partner. Each pair may hold a Claster, which is removed from
 * Global.Compare when the pair leaves the list.
 */
using System;
using BRADATO.Collections;

namespace MetaTrader
{
  public class ClasterPairCollection : TemplatedList<ClasterPairCollection, ClasterPair>
  {
    public readonly ClasterMono Mono;

    internal
    ClasterPairCollection(ClasterMono iMono)
    {
      Mono = iMono;
    }

    /// <summary>
    /// Searches linearly from First; returns null when no pair holds iMono.
    /// </summary>
    public
    ClasterPair
    this[ClasterMono iMono]
    {
      get
      {
        ClasterPair
        lPair = First;

        while (lPair != null)
        {
          ClasterPair
          lCurrent = lPair;
          lPair = lPair.Next;

          if (lCurrent.Mono == iMono)
            return
              lCurrent;
        }
        return null;
      }
    }

    /// <summary>
    /// Refuses the owning Mono, and returns an existing pair rather than adding a second one for
    /// the same partner.
    /// </summary>
    public
    ClasterPair
    Append(ClasterMono iMono)
    {
      if (iMono == null)
        throw new ArgumentNullException();
      if (iMono == Mono)
        throw new ArgumentException();

      ClasterPair
      lPair = this[iMono];

      if (lPair != null)
        return lPair;

      return
        AddFinal(new ClasterPair(iMono));
    }

    /// <summary>
    /// Looks the pair up by partner and unlinks it if found; returns the pair, or null when there
    /// is none.
    /// </summary>
    public
    ClasterPair
    Remove(ClasterMono iMono)
    {
      if (iMono == null)
        throw new ArgumentNullException();

      ClasterPair
      lPair = this[iMono];

      if (lPair != null)
        Remove(lPair);
      return lPair;
    }
  }

  public class ClasterPair : TemplatedItem<ClasterPairCollection, ClasterPair>
  {
    public readonly ClasterMono Mono;

    public Claster Claster;

    internal
    ClasterPair(ClasterMono iMono)
    {
      Mono = iMono;
      Claster = null;
    }

    /// <summary>
    /// Removing a pair also removes its Claster from Global.Compare and drops the reference.
    /// </summary>
    public
    override
    void
    OnRemoved(ClasterPairCollection iList)
    {
      if (Claster != null)
      {
        Global.Compare.RemoveClaster(Claster);
        Claster = null;
      }
    }
  }
}
