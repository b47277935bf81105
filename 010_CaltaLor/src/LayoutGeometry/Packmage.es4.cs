namespace LayoutGeometry
{
  using CaltaLor;
  using Microsoft.FSharp.Core;
  using System;

  /// <summary>
  /// Selectors picking one coordinate from a vertex.
  /// </summary>
  internal static class VertexSelectors
  {
    [Serializable]
    internal class VertexYSelector : FSharpFunc<vertex, double>
    {
      internal VertexYSelector()
      {
      }

      public override double Invoke(vertex v)
      {
        return v.y;
      }
    }

    [Serializable]
    internal class VertexXSelector : FSharpFunc<vertex, double>
    {
      internal VertexXSelector()
      {
      }

      public override double Invoke(vertex v)
      {
        return v.x;
      }
    }
  }
}
