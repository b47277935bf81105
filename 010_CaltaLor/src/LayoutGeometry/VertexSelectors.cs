/*
 * Function values that return a vertex's y coordinate (YSelector) or x coordinate (XSelector), for
 * passing to higher-order functions that take a coordinate key.
 */
namespace LayoutGeometry
{
  using CaltaLor;
  using Microsoft.FSharp.Core;
  using System;

  internal static class VertexSelectors
  {
    [Serializable]
    internal class YSelector : FSharpFunc<vertex, double>
    {
      internal YSelector()
      {
      }

      public override double Invoke(vertex v)
      {
        return v.y;
      }
    }

    [Serializable]
    internal class XSelector : FSharpFunc<vertex, double>
    {
      internal XSelector()
      {
      }

      public override double Invoke(vertex v)
      {
        return v.x;
      }
    }
  }
}
