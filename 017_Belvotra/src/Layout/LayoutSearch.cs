/*
 * Holds the closures of a layout search over a Book. CollectLayouts enumerates row and column
 * grids between size bounds and adds each grid that DuplicateLayoutCheck does not match to a
 * shared ref list. LayDetailAccumulator merges machine IDs into LayDetail entries keyed by org
 * count, layout type and paper grid. After each merge it re-sorts the list with a supplied key and
 * trims it with a supplied filter, such as FilterByMachineCount with OrgPIndexFilter.
 * HorizontalFitCheck and VerticalFitCheck test whether a layout split into two parts fits a sheet,
 * with the parts side by side or stacked. The static constructor sets shared LayoutCal settings.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Layout
{
  internal static class LayoutSearch
  {
    internal static int SearchDepth;

    /// <summary>
    /// Runs once, when LayoutSearch is first touched by reading or writing SearchDepth, and sets
    /// UseRatio and InitFlag on LayoutCal. The nested closure classes have their own type
    /// initialization and do not trigger this constructor by themselves.
    /// </summary>
    static LayoutSearch()
    {
      Belvotra.PackMage.FSharp.LayoutCal.UseRatio = 0.6;
      Belvotra.PackMage.FSharp.LayoutCal.InitFlag = 1;
    }

    /// <summary>
    /// Predicate over a page count that asks LayoutCal.CanReversal about the first board of the
    /// pair, passing both its Rows and its Columns.
    /// </summary>
    [Serializable]
    internal class FirstBoardReversalCheck : FSharpFunc<int, bool>
    {
      public Tuple<Belvotra.PackMage.FSharp.BoardInfo, Belvotra.PackMage.FSharp.BoardInfo> boards;

      internal FirstBoardReversalCheck(Tuple<Belvotra.PackMage.FSharp.BoardInfo, Belvotra.PackMage.FSharp.BoardInfo> boards)
      {
        this.boards = boards;
      }

      public override bool Invoke(int checkP)
      {
        int pages = checkP;
        Belvotra.PackMage.FSharp.BoardInfo rowsBoard = Operators.Fst(boards);
        int rows = rowsBoard.Rows;
        Belvotra.PackMage.FSharp.BoardInfo columnsBoard = Operators.Fst(boards);
        return Belvotra.PackMage.FSharp.LayoutCal.CanReversal(pages, rows, columnsBoard.Columns);
      }
    }

    /// <summary>
    /// Same test as FirstBoardReversalCheck, but it reads Rows and Columns from the second board of
    /// the pair.
    /// </summary>
    [Serializable]
    internal class SecondBoardReversalCheck : FSharpFunc<int, bool>
    {
      public Tuple<Belvotra.PackMage.FSharp.BoardInfo, Belvotra.PackMage.FSharp.BoardInfo> boards;

      internal SecondBoardReversalCheck(Tuple<Belvotra.PackMage.FSharp.BoardInfo, Belvotra.PackMage.FSharp.BoardInfo> boards)
      {
        this.boards = boards;
      }

      public override bool Invoke(int checkP)
      {
        int pages = checkP;
        Belvotra.PackMage.FSharp.BoardInfo rowsBoard = Operators.Snd(boards);
        int rows = rowsBoard.Rows;
        Belvotra.PackMage.FSharp.BoardInfo columnsBoard = Operators.Snd(boards);
        return Belvotra.PackMage.FSharp.LayoutCal.CanReversal(pages, rows, columnsBoard.Columns);
      }
    }

    /// <summary>
    /// Predicate passed to List.exists to decide whether an existing layout x counts as equivalent
    /// to the candidate newOne.
    /// </summary>
    [Serializable]
    internal class DuplicateLayoutCheck : FSharpFunc<Belvotra.PackMage.FSharp.LayoutResoult, bool>
    {
      public Belvotra.PackMage.FSharp.Book book;

      public Belvotra.PackMage.FSharp.LayoutResoult newOne;

      internal DuplicateLayoutCheck(Belvotra.PackMage.FSharp.Book book, Belvotra.PackMage.FSharp.LayoutResoult newOne)
      {
        this.book = book;
        this.newOne = newOne;
      }

      public override bool Invoke(Belvotra.PackMage.FSharp.LayoutResoult x)
      {
        // A transposed grid with a different layout type counts as a match on any book, so a 2x3
        // candidate of one type matches an existing 3x2 of another type.
        if (x.Rows == newOne.Columns && x.Columns == newOne.Rows && !x.LayoutType.Equals(newOne.LayoutType, LanguagePrimitives.GenericEqualityComparer))
          return true;
        // On a square book, orientation does not change the footprint, so a transposed grid or an
        // identical grid matches regardless of type. On a non-square book, identical grids and
        // transposed grids of the same type return false.
        if (book.Width_ == book.Height_)
          return (x.Rows == newOne.Columns && x.Columns == newOne.Rows) || (x.Rows == newOne.Rows && x.Columns == newOne.Columns);
        return false;
      }
    }

    /// <summary>
    /// Action over (maxWidth, maxHeight, minWidth, minHeight, book, layoutType) that prepends the
    /// new grids found to the shared ref list res.
    /// </summary>
    [Serializable]
    internal class CollectLayouts : FSharpFunc<Tuple<double, double, double, double, Belvotra.PackMage.FSharp.Book, Belvotra.PackMage.FSharp.LayoutType>, Unit>
    {
      public FSharpRef<FSharpList<Belvotra.PackMage.FSharp.LayoutResoult>> res;

      internal CollectLayouts(FSharpRef<FSharpList<Belvotra.PackMage.FSharp.LayoutResoult>> res)
      {
        this.res = res;
      }

      public override Unit Invoke(Tuple<double, double, double, double, Belvotra.PackMage.FSharp.Book, Belvotra.PackMage.FSharp.LayoutType> tupledArg)
      {
        double maxWidth = tupledArg.Item1;
        double maxHeight = tupledArg.Item2;
        double minWidth = tupledArg.Item3;
        double minHeight = tupledArg.Item4;
        Belvotra.PackMage.FSharp.Book book = tupledArg.Item5;
        Belvotra.PackMage.FSharp.LayoutType layoutType = tupledArg.Item6;
        // Truncating division turns sizes into whole copies of the book. For maxWidth 100,
        // minWidth 20 and Width_ 30, maxColumns is 3 and minColumns is 0.
        Tuple<int, int, int, int> tuple = new Tuple<int, int, int, int>((int) (maxWidth / book.Width_), (int) (maxHeight / book.Height_), (int) (minWidth / book.Width_), (int) (minHeight / book.Height_));
        int minRows = tuple.Item4;
        int minColumns = tuple.Item3;
        int maxRows = tuple.Item2;
        int maxColumns = tuple.Item1;
        // A zero minimum is raised to 1 so that no grid has zero rows or columns. The 0 from
        // minWidth 20 therefore becomes a column range of 1..3. If a maximum is below its minimum,
        // the loop adds nothing.
        if (minColumns == 0)
          minColumns = 1;
        if (minRows == 0)
          minRows = 1;
        for (int rows = minRows; rows <= maxRows; rows++)
        {
          for (int columns = minColumns; columns <= maxColumns; columns++)
          {
            Belvotra.PackMage.FSharp.LayoutResoult layout = new Belvotra.PackMage.FSharp.LayoutResoult(rows, columns, layoutType);
            // The duplicate check runs against the current list, which already holds grids added
            // earlier in this same call, so transposes found later in the loop are skipped.
            if (!ListModule.Exists(new LayoutSearch.DuplicateLayoutCheck(book, layout), res.contents))
              res.contents = FSharpList<Belvotra.PackMage.FSharp.LayoutResoult>.Cons(layout, res.contents);
          }
        }
        // F# represents unit as null, so returning null completes the action.
        return null;
      }
    }

    /// <summary>
    /// Sort key over an array of layouts that requires at least two elements, because it indexes
    /// x[0] and x[1].
    /// </summary>
    [Serializable]
    internal class LayoutScoreKey : FSharpFunc<Belvotra.PackMage.FSharp.LayoutResoult[], int>
    {
      internal LayoutScoreKey()
      {
      }

      public override int Invoke(Belvotra.PackMage.FSharp.LayoutResoult[] x)
      {
        // The negation makes an ascending sort put the largest product first, and the
        // +x[0].Count() term breaks ties in favour of a larger first count. Counts 4 and 2 give
        // -804 and counts 2 and 4 give -802, so 4 and 2 sorts ahead.
        return -(x[0].Count() * x[1].Count() * 100 + x[0].Count());
      }
    }

    [Serializable]
    internal class LayDetailHashKey : FSharpFunc<Belvotra.PackMage.FSharp.LayDetail, int>
    {
      internal LayDetailHashKey()
      {
      }

      public override int Invoke(Belvotra.PackMage.FSharp.LayDetail x)
      {
        // The negated GetHashCodeEx makes an ascending sort order details by descending hash
        // value.
        return -x.GetHashCodeEx();
      }
    }

    /// <summary>
    /// Stateful predicate that numbers runs of consecutive equal OrgP values and keeps items while
    /// the run number is at most Limit. idx and tmp are shared refs, so each filtering pass needs
    /// fresh refs, as FilterByMachineCount creates.
    /// </summary>
    [Serializable]
    internal class OrgPIndexFilter : FSharpFunc<Belvotra.PackMage.FSharp.LayDetail, bool>
    {
      public int Limit;

      public FSharpRef<int> idx;

      public FSharpRef<int> tmp;

      internal OrgPIndexFilter(int limit, FSharpRef<int> idx, FSharpRef<int> tmp)
      {
        this.Limit = limit;
        this.idx = idx;
        this.tmp = tmp;
      }

      public override bool Invoke(Belvotra.PackMage.FSharp.LayDetail i)
      {
        // Only a change from the previous OrgP starts a new run. The input should therefore be
        // grouped by OrgP if Limit is to mean a count of distinct values. For OrgP values 8, 8, 6,
        // 4 and Limit 2, idx goes 1, 1, 2, 3, and the first three items are kept.
        if (tmp.contents != i.OrgP)
        {
          int contents = i.OrgP;
          tmp.contents = contents;
          idx.contents = unchecked (idx.contents + 1);
        }
        return idx.contents <= Limit;
      }
    }

    [Serializable]
    internal class FilterByMachineCount : OptimizedClosures.FSharpFunc<FSharpList<Belvotra.PackMage.FSharp.LayDetail>, int, FSharpList<Belvotra.PackMage.FSharp.LayDetail>>
    {
      internal FilterByMachineCount()
      {
      }

      /// <summary>
      /// Takes its two curried arguments in one call and returns the details from the first n OrgP
      /// runs.
      /// </summary>
      public override FSharpList<Belvotra.PackMage.FSharp.LayDetail> Invoke(FSharpList<Belvotra.PackMage.FSharp.LayDetail> arr, int n)
      {
        FSharpRef<int> idx = Operators.Ref(0);
        // Both counters start fresh on every call, so calls do not affect one another. tmp starts
        // at -1 so that the first item opens run 1 unless its OrgP is -1.
        FSharpRef<int> tmp = Operators.Ref(-1);
        return ListModule.Filter(new LayoutSearch.OrgPIndexFilter(n, idx, tmp), arr);
      }
    }

    /// <summary>
    /// Matches a detail whose OrgP, OrgLayoutType, PaperRows and PaperColumns all equal the stored
    /// values. This is the key LayDetailAccumulator uses to find an entry to merge into.
    /// </summary>
    [Serializable]
    internal class MatchingOrgDetail : FSharpFunc<Belvotra.PackMage.FSharp.LayDetail, bool>
    {
      public int paperR;

      public int paperC;

      public Belvotra.PackMage.FSharp.LayoutType orgType;

      public int orgCount;

      internal MatchingOrgDetail(int paperR, int paperC, Belvotra.PackMage.FSharp.LayoutType orgType, int orgCount)
      {
        this.paperR = paperR;
        this.paperC = paperC;
        this.orgType = orgType;
        this.orgCount = orgCount;
      }

      public override bool Invoke(Belvotra.PackMage.FSharp.LayDetail x)
      {
        return x.OrgP == orgCount && x.OrgLayoutType.Equals(orgType, LanguagePrimitives.GenericEqualityComparer) && x.PaperRows == paperR && x.PaperColumns == paperC;
      }
    }

    /// <summary>
    /// Exact complement of MatchingOrgDetail, used to remove every entry with the merge key before
    /// the merged entry is added.
    /// </summary>
    [Serializable]
    internal class NonMatchingPaperDetail : FSharpFunc<Belvotra.PackMage.FSharp.LayDetail, bool>
    {
      public int paperR;

      public int paperC;

      public Belvotra.PackMage.FSharp.LayoutType orgType;

      public int orgCount;

      internal NonMatchingPaperDetail(int paperR, int paperC, Belvotra.PackMage.FSharp.LayoutType orgType, int orgCount)
      {
        this.paperR = paperR;
        this.paperC = paperC;
        this.orgType = orgType;
        this.orgCount = orgCount;
      }

      public override bool Invoke(Belvotra.PackMage.FSharp.LayDetail x)
      {
        return !(x.OrgP == orgCount && x.OrgLayoutType.Equals(orgType, LanguagePrimitives.GenericEqualityComparer) && x.PaperRows == paperR && x.PaperColumns == paperC);
      }
    }

    /// <summary>
    /// Action over (orgCount, orgType, paperRows, paperColumns, machines) that folds one candidate
    /// into the shared list res. It also counts every candidate in count.
    /// </summary>
    [Serializable]
    internal class LayDetailAccumulator : FSharpFunc<Tuple<int, Belvotra.PackMage.FSharp.LayoutType, int, int, IEnumerable<int>>, Unit>
    {
      public FSharpRef<int> count;

      public int least;

      public FSharpRef<FSharpList<Belvotra.PackMage.FSharp.LayDetail>> res;

      public FSharpFunc<Belvotra.PackMage.FSharp.LayDetail, int> sort;

      public FSharpFunc<FSharpList<Belvotra.PackMage.FSharp.LayDetail>, FSharpFunc<int, FSharpList<Belvotra.PackMage.FSharp.LayDetail>>> filter;

      internal LayDetailAccumulator(FSharpRef<int> count, int least, FSharpRef<FSharpList<Belvotra.PackMage.FSharp.LayDetail>> res, FSharpFunc<Belvotra.PackMage.FSharp.LayDetail, int> sort, FSharpFunc<FSharpList<Belvotra.PackMage.FSharp.LayDetail>, FSharpFunc<int, FSharpList<Belvotra.PackMage.FSharp.LayDetail>>> filter)
      {
        this.count = count;
        this.least = least;
        this.res = res;
        this.sort = sort;
        this.filter = filter;
      }

      public override Unit Invoke(Tuple<int, Belvotra.PackMage.FSharp.LayoutType, int, int, IEnumerable<int>> tupledArg)
      {
        int orgCount = tupledArg.Item1;
        Belvotra.PackMage.FSharp.LayoutType orgType = tupledArg.Item2;
        int paperRows = tupledArg.Item3;
        int paperColumns = tupledArg.Item4;
        IEnumerable<int> newMachines = tupledArg.Item5;
        // count goes up for every call, including calls whose orgCount is below least and adds
        // nothing.
        count.contents = unchecked (count.contents + 1);
        if (orgCount >= least)
        {
          FSharpList<Belvotra.PackMage.FSharp.LayDetail> lst1 = res.contents;
          FSharpFunc<Belvotra.PackMage.FSharp.LayDetail, bool> predicate = new LayoutSearch.MatchingOrgDetail(paperRows, paperColumns, orgType, orgCount);
          FSharpOption<Belvotra.PackMage.FSharp.LayDetail> fsharpOption = ListModule.TryFind(predicate, lst1);
          // With no entry for this key yet, a new detail is prepended with the machines exactly as
          // given.
          if (FSharpOption<Belvotra.PackMage.FSharp.LayDetail>.get_IsNone(fsharpOption))
          {
            res.contents = FSharpList<Belvotra.PackMage.FSharp.LayDetail>.Cons(new Belvotra.PackMage.FSharp.LayDetail(orgCount, orgType, paperRows, paperColumns, newMachines), res.contents);
          }
          else
          {
            // Existing and new machines are joined, de-duplicated and sorted ascending, so an
            // existing [1,3] and a new [3,2] give [1,2,3].
            IEnumerable<int> second = fsharpOption.Value.Machines;
            IEnumerable<int> source = SeqModule.Append(newMachines, second);
            IEnumerable<int> machines = SeqModule.Sort(SeqModule.Distinct(source));
            FSharpRef<FSharpList<Belvotra.PackMage.FSharp.LayDetail>> contents1 = res;
            FSharpList<Belvotra.PackMage.FSharp.LayDetail> lst2 = res.contents;
            predicate = new LayoutSearch.NonMatchingPaperDetail(paperRows, paperColumns, orgType, orgCount);
            // All entries with this key are filtered out before the merged one is prepended, so
            // the key appears once afterwards.
            FSharpList<Belvotra.PackMage.FSharp.LayDetail> fsharpList = ListModule.Filter(predicate, lst2);
            contents1.contents = FSharpList<Belvotra.PackMage.FSharp.LayDetail>.Cons(new Belvotra.PackMage.FSharp.LayDetail(orgCount, orgType, paperRows, paperColumns, machines), fsharpList);
          }
        }
        // Sorting and trimming run on every call, even when nothing was added. The supplied filter
        // always receives the fixed limit 5, which FilterByMachineCount would treat as the first
        // five OrgP runs in sort order.
        res.contents = ListModule.SortBy(sort, res.contents);
        res.contents = FSharpFunc<FSharpList<Belvotra.PackMage.FSharp.LayDetail>, int>.InvokeFast<FSharpList<Belvotra.PackMage.FSharp.LayDetail>>(filter, res.contents, 5);
        return null;
      }
    }

    /// <summary>
    /// Predicate over a sheet (width, height, marginX, marginY). It splits complexHor by columns
    /// into two layouts with the same rows and type, with ColumnPair giving each part's column
    /// count, and checks that the parts fit when placed side by side.
    /// </summary>
    [Serializable]
    internal class HorizontalFitCheck : FSharpFunc<Tuple<double, double, double, double>, bool>
    {
      public double pull;

      public Tuple<double, double> orgPaper;

      public Belvotra.PackMage.FSharp.Book book;

      public double bite;

      public Belvotra.PackMage.FSharp.LayoutResoult complexHor;

      public Tuple<int, int> ColumnPair;

      internal HorizontalFitCheck(double pull, Tuple<double, double> orgPaper, Belvotra.PackMage.FSharp.Book book, double bite, Belvotra.PackMage.FSharp.LayoutResoult complexHor, Tuple<int, int> columnPair)
      {
        this.pull = pull;
        this.orgPaper = orgPaper;
        this.book = book;
        this.bite = bite;
        this.complexHor = complexHor;
        this.ColumnPair = columnPair;
      }

      public override bool Invoke(Tuple<double, double, double, double> tupledArg)
      {
        double width = tupledArg.Item1;
        double height = tupledArg.Item2;
        double marginX = tupledArg.Item3;
        double marginY = tupledArg.Item4;
        Belvotra.PackMage.FSharp.LayoutResoult firstLayout;
        Belvotra.PackMage.FSharp.LayoutResoult secondLayout;
        Tuple<double, double, double, double> sheet = new Tuple<double, double, double, double>(width, height, marginX, marginY);
        Tuple<double, double, double, double> sheetCopy = sheet;
        // The sheet margins are passed to PageSize, so each part's size already includes them.
        double g = sheetCopy.Item3;
        double h = sheetCopy.Item4;
        firstLayout = new Belvotra.PackMage.FSharp.LayoutResoult(complexHor.Rows, ColumnPair.Item1, complexHor.LayoutType);
        Tuple<double, double> firstSize = firstLayout.PageSize(book, bite, pull, g, h);
        secondLayout = new Belvotra.PackMage.FSharp.LayoutResoult(complexHor.Rows, ColumnPair.Item2, complexHor.LayoutType);
        Tuple<double, double> secondSize = secondLayout.PageSize(book, bite, pull, g, h);
        // First components are added and second components take the maximum, so parts of (40, 60)
        // and (30, 55) give a combined (70, 60).
        Tuple<double, double> combined = new Tuple<double, double>(firstSize.Item1 + secondSize.Item1, Math.Max(firstSize.Item2, secondSize.Item2));
        // The combined size is tested against the whole original paper with zero margins. Each
        // part is also tested alone against the sheet with its margins, and all three tests must
        // pass.
        Tuple<double, double, double, double> orgSheet = new Tuple<double, double, double, double>(orgPaper.Item1, orgPaper.Item2, 0.0, 0.0);
        return ((Belvotra.PackMage.FSharp.LayoutCal.IsFitSize(combined, orgSheet) && Belvotra.PackMage.FSharp.LayoutCal.IsFitSize(firstSize, sheet)) && Belvotra.PackMage.FSharp.LayoutCal.IsFitSize(secondSize, sheet));
      }
    }

    /// <summary>
    /// Same test as HorizontalFitCheck, but stacked: ColumnPair supplies the two row counts and
    /// complexHor.Columns is kept for both parts.
    /// </summary>
    [Serializable]
    internal class VerticalFitCheck : FSharpFunc<Tuple<double, double, double, double>, bool>
    {
      public double pull;

      public Tuple<double, double> orgPaper;

      public Belvotra.PackMage.FSharp.Book book;

      public double bite;

      public Belvotra.PackMage.FSharp.LayoutResoult complexHor;

      public Tuple<int, int> ColumnPair;

      internal VerticalFitCheck(double pull, Tuple<double, double> orgPaper, Belvotra.PackMage.FSharp.Book book, double bite, Belvotra.PackMage.FSharp.LayoutResoult complexHor, Tuple<int, int> columnPair)
      {
        this.pull = pull;
        this.orgPaper = orgPaper;
        this.book = book;
        this.bite = bite;
        this.complexHor = complexHor;
        this.ColumnPair = columnPair;
      }

      public override bool Invoke(Tuple<double, double, double, double> tupledArg)
      {
        double width = tupledArg.Item1;
        double height = tupledArg.Item2;
        double marginX = tupledArg.Item3;
        double marginY = tupledArg.Item4;
        Belvotra.PackMage.FSharp.LayoutResoult firstLayout;
        Belvotra.PackMage.FSharp.LayoutResoult secondLayout;
        Tuple<double, double, double, double> sheet = new Tuple<double, double, double, double>(width, height, marginX, marginY);
        Tuple<double, double, double, double> sheetCopy = sheet;
        double g = sheetCopy.Item3;
        double h = sheetCopy.Item4;
        firstLayout = new Belvotra.PackMage.FSharp.LayoutResoult(ColumnPair.Item1, complexHor.Columns, complexHor.LayoutType);
        Tuple<double, double> firstSize = firstLayout.PageSize(book, bite, pull, g, h);
        secondLayout = new Belvotra.PackMage.FSharp.LayoutResoult(ColumnPair.Item2, complexHor.Columns, complexHor.LayoutType);
        Tuple<double, double> secondSize = secondLayout.PageSize(book, bite, pull, g, h);
        // Second components are added and first components take the maximum, so parts of (40, 60)
        // and (30, 55) give a combined (40, 115).
        Tuple<double, double> combined = new Tuple<double, double>(Math.Max(firstSize.Item1, secondSize.Item1), firstSize.Item2 + secondSize.Item2);
        Tuple<double, double, double, double> orgSheet = new Tuple<double, double, double, double>(orgPaper.Item1, orgPaper.Item2, 0.0, 0.0);
        return ((Belvotra.PackMage.FSharp.LayoutCal.IsFitSize(combined, orgSheet) && Belvotra.PackMage.FSharp.LayoutCal.IsFitSize(firstSize, sheet)) && Belvotra.PackMage.FSharp.LayoutCal.IsFitSize(secondSize, sheet));
      }
    }
  }
}
