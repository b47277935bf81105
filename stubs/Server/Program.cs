// Server.exe: the stand-in for the suite's WCF services on this machine (see README.md).
// It hosts each service with BasicHttpBinding on localhost; the programs reach it through their
// "Localhost" server entry. Tests start it in their own process with Program.Start().
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Xml;

namespace Belvotra.PackMage.Server
{
    public static class Program
    {
        private static readonly List<ServiceHost> _hosts = new List<ServiceHost>();
        private static bool _started;

        public static void Main(string[] args)
        {
            Start();
            Console.WriteLine("Server is running; stop it with Ctrl+C.");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Opens every service once; later calls do nothing.
        /// </summary>
        public static void Start()
        {
            lock (_hosts)
            {
                if (_started) return;
                _started = true;
                Host(typeof(WcfService), typeof(IWcfService), "http://localhost:4214/WcfService.svc");
                Host(new ServiceHost(MultiLangService.Hosted), typeof(IMultiLangSvcHost), "http://localhost:4214/MultiLangSvc.svc");
                Host(typeof(QuotService), typeof(IQuotSvcHost), "http://localhost:4214/QuotSvc.svc");
                BoxFiles.Start("http://localhost:4214/Boxes/");
            }
        }

        /// <summary>
        /// Hosts one service implementation for its contract at address.
        /// </summary>
        public static void Host(Type impl, Type contract, string address) { Host(new ServiceHost(impl), contract, address); }

        static void Host(ServiceHost host, Type contract, string address)
        {
            var binding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                ReaderQuotas = new XmlDictionaryReaderQuotas { MaxStringContentLength = int.MaxValue, MaxArrayLength = int.MaxValue }
            };
            host.AddServiceEndpoint(contract, binding, new Uri(address));
            host.Open();
            _hosts.Add(host);
        }
    }
}
