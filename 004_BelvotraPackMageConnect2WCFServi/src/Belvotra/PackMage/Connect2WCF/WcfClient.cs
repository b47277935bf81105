using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.ServiceModel;
using System.Threading;
using System.Xml;

namespace Belvotra.PackMage.Connect2WCF
{
    /// <summary>
    /// Builds the WcfServiceClient for the service at UriString (set by the login's server list).
    /// The binding is made in code, so no application configuration is needed.
    /// </summary>
    public class WcfClient
    {
        private static readonly BasicHttpBinding _Binding;

        public static string UriString = "http://localhost:4214/WcfService.svc";

        static WcfClient()
        {
            _Binding = new BasicHttpBinding()
            {
                MaxReceivedMessageSize = int.MaxValue,
                ReaderQuotas = new XmlDictionaryReaderQuotas() { MaxStringContentLength = int.MaxValue, MaxArrayLength = int.MaxValue }
            };
        }

        /// <summary>
        /// An opened client for UriString; it retries ten times, 10 ms apart, then returns null.
        /// </summary>
        public static WcfServiceClient GetService()
        {
            int tryint = 0;
            Func<WcfServiceClient> func = null;
            func = delegate ()
            {
                try
                {
                    var ret = GetServiceOrg();
                    if (ret.State != CommunicationState.Opening)
                        ret.Open();
                    return ret;
                }
                catch
                {
                    tryint++;
                    if (tryint > 10)
                        return null;
                    Thread.Sleep(10);
                    return func();
                }
            };
            return func();
        }

        /// <summary>
        /// An unopened client for uri (UriString when empty).
        /// </summary>
        public static WcfServiceClient GetServiceOrg(string uri = "")
        {
            if (string.IsNullOrWhiteSpace(uri))
                uri = UriString;
            return new WcfServiceClient(_Binding, new EndpointAddress(new Uri(uri)));
        }
    }

    public static class Connect2WcfEx
    {
        /// <summary>
        /// Runs act on a new client, trying again up to times in all when the call fails.
        /// </summary>
        public static void RunSync(this Action<WcfServiceClient> act, int times = 1)
        {
            Connect2WCF.RunSync(act, times);
        }
    }

    public partial class Connect2WCF
    {
        private static class Setting
        {
            /// <summary>The logout notice when the account signed in elsewhere.</summary>
            public static string _msg14()
            {
                return MultiLanguage.Server.CrowdOut;
            }

            /// <summary>The logout notice when the connection stayed broken.</summary>
            public static string _msg15()
            {
                return MultiLanguage.Chat.Interrupted;
            }
        }
    }
}
