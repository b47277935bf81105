/*
 * Defines small F# function objects for handling DivDetail values and machine ID lists. Three key
 * selectors return a detail's Multiplier, its Divisor or its negated Divisor as an int that can
 * serve as a sort key. Two formatters turn machine IDs into comma-separated text, one from any
 * sequence and one from an F# list.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Layout
{
  internal static class DivDetailSorting
  {
    [Serializable]
    internal class MachineSeqFormatter : FSharpFunc<IEnumerable<int>, string>
    {
      internal MachineSeqFormatter()
      {
      }

      /// <summary>
      /// Machine IDs joined by ",".
      /// </summary>
      public override string Invoke(IEnumerable<int> machines)
      {
        return string.Join(",", machines);
      }
    }

    [Serializable]
    internal class DivDetailNKey : FSharpFunc<Belvotra.PackMage.FSharp.DivDetail, int>
    {
      internal DivDetailNKey()
      {
      }

      public override int Invoke(Belvotra.PackMage.FSharp.DivDetail x)
      {
        return x.Multiplier;
      }
    }

    [Serializable]
    internal class DivDetailPKey : FSharpFunc<Belvotra.PackMage.FSharp.DivDetail, int>
    {
      internal DivDetailPKey()
      {
      }

      public override int Invoke(Belvotra.PackMage.FSharp.DivDetail x)
      {
        return x.Divisor;
      }
    }

    [Serializable]
    internal class DivDetailNegPKey : FSharpFunc<Belvotra.PackMage.FSharp.DivDetail, int>
    {
      internal DivDetailNegPKey()
      {
      }

      public override int Invoke(Belvotra.PackMage.FSharp.DivDetail x)
      {
        // Negating the divisor makes an ascending sort by this key order details by descending
        // Divisor, so divisors 2, 8, 4 come out as 8, 4, 2.
        return -x.Divisor;
      }
    }

    [Serializable]
    internal class MachineListFormatter : FSharpFunc<FSharpList<int>, string>
    {
      internal MachineListFormatter()
      {
      }

      public override string Invoke(FSharpList<int> machines)
      {
        // Produces the same text as MachineSeqFormatter but takes an F# list; an empty list gives
        // an empty string.
        return string.Join(",", machines);
      }
    }
  }
}
