/*
 * Checks the layout count, book pairing, formula and condition logic on fixed inputs whose
 * expected results are traced from the numbers.
 */
using System;
using Belvotra.PackMage.DynamicLogic;
using Belvotra.PackMage.FSharp;
using Belvotra.PackMage.Resolution;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    public class LayoutLogicTests
    {
        [Fact]
        public void LayoutCountsPiecesOnASheetInBothOrientations()
        {
            // 213x300 pieces (3 mm blood) on a 1000x700 sheet: upright 2 rows x 4, turned 3 x 3.
            var book = new Book(207, 294, 3, 0);
            // 3 mm on each side makes each piece 213 x 300: upright, 1000/213 fits 4 across and
            // 700/300 fits 2 down; turned, 1000/300 and 700/213 each fit 3.
            var area = Tuple.Create(1000.0, 700.0);
            var hor = LayoutCal.BookCal(book, area, LayoutType.Hor);
            var ver = LayoutCal.BookCal(book, area, LayoutType.Ver);
            Assert.Equal(Tuple.Create(2, 4, 8), Tuple.Create(hor.Rows, hor.Columns, hor.Count()));
            Assert.Equal(Tuple.Create(3, 3, 9), Tuple.Create(ver.Rows, ver.Columns, ver.Count()));
            // Without an orientation the call gives Ver here, the one fitting 9 pieces rather than
            // 8.
            Assert.Equal(LayoutType.Ver, LayoutCal.BookCal(book, area).LayoutType);
        }

        [Fact]
        public void PairedBookIsNotPairedAgain()
        {
            var pair = new Book(210, 297, 3, 100).BookPair;
            Assert.Equal(CutType.FourCut, pair.CutType);
            Assert.Equal(pair, pair.BookPair);
        }

        [Fact]
        public void FormulaWithParametersEvaluates()
        {
            var ba = new BoxAnalysis();
            // With L=100 and W=50 the three terms are 200, 40/4 = 10 and -50/20 = -2.5, so a
            // leading minus is accepted.
            Assert.Equal("line:200,10,-2.5;", ba.GetFinalLineExpress("line:L*2,(W-10)/4,-(L-W)/20;", "L=100,W=50"));
            // 10 holds with ^ as power and /, * and % taken left to right: 8 + (2/2*2)%3 = 8 + 2.
            Assert.Equal(10f, CalculateNum.DoCalF("2^3+sqrt(4)/2*(3-1)%3"));
        }

        [Fact]
        public void ConditionsDecideWhichResultsApply()
        {
            var reactor = new ConditionReactor("L=100,W=50");
            reactor.addSingleRelation("L>W,W>=50", "H=L-W");
            reactor.addSingleRelation("L<W|W=0", "H=0");
            reactor.addSingleRelation("", "W<=40");
            reactor.addSingleRelation("H=50", "H+=5");
            // In order: both parts of L>W,W>=50 hold, so H = 50; L<W|W=0 fails, so H=0 is skipped;
            // the empty condition applies W<=40, giving 40; H=50 then holds, so H+=5 makes 55.
            var result = JudgeStruct.GetParamList(reactor.runNoCheck());
            Assert.Equal("55", result["H"]);
            Assert.Equal("40", result["W"]);
        }

        [Fact]
        public void MalformedFormulaTakesTheErrorPath()
        {
            Assert.StartsWith("Error:", new BoxAnalysis().GetFinalLineExpress("line:L*/2,1;", "L=100"));
            Assert.Throws<ArgumentException>(() => CalculateNum.DoCalF("(1+2"));
            // A minus straight after an operator is refused, unlike the leading minus accepted in
            // the formula test above.
            Assert.Throws<ArgumentException>(() => CalculateNum.DoCalF("2*-3"));
        }
    }
}
