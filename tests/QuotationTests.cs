using System.Collections.Generic;
using System.Linq;
using Belvotra.Quotation;
using Belvotra.Quotation.ServiceReference;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    public class QuotationTests
    {
        public QuotationTests()
        {
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/QuotSvc.svc";
        }

        [Fact]
        public void PaperSavedThroughTheClientIsReadBack()
        {
            var user = new UserCode("demo");
            var paper = new Quot_Paper_D { User_ID = "demo", Paper_Material = "牛皮纸", Weight = "120", Brand = "晨鸣", Spec = "787*1092", TonPrice = 5000, Flag = true };
            NMessagge saved = NMessagge.ServiceError, read = NMessagge.ServiceError;
            int serialNo = 0;
            List<Quot_Paper_D> papers = null;
            Belvotra.Quotation.Connect2WCF.RunSync(sc => saved = sc.AddOrModifyPaperD(out serialNo, user, true, paper));
            Belvotra.Quotation.Connect2WCF.RunSync(sc => papers = sc.GetUserPaperDetail(out read, user, "demo"));

            Assert.Equal(NMessagge.Success, saved);
            Assert.Equal(NMessagge.Success, read);
            var back = papers.Single(x => x.Serial_No == serialNo);
            Assert.Equal("牛皮纸", back.Paper_Material);
            Assert.Equal(5000, back.TonPrice);
        }
    }
}
