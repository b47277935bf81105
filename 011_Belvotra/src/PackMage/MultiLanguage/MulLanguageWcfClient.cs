/*
 * Builds clients for the multi-language WCF service over basic HTTP, addressed by UriString or by
 * a given URI. GetService opens the client with retries and returns null when every attempt fails.
 * GetServiceOrg returns an unopened client and lets errors reach the caller. TestMultiLangWcf
 * checks that the address answers a plain HTTP download.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel.Channels;
using Belvotra.PackMage.MultiLanguage.ServiceReference;

namespace Belvotra.PackMage.MultiLanguage
{
    public class MulLanguageWcfClient
    {
        // The address comes from the setting MultiLangUri (the program's .config appSettings) when it is given.
        public static string UriString = System.Configuration.ConfigurationManager.AppSettings["MultiLangUri"] ?? "http://multilanguage-api.example/MultiLangSvc.svc";
        public static MultiLangSvcClient GetService()
        {
            return GetService(UriString);
        }
        public static MultiLangSvcClient GetService(string uri)
        {
            Func<MultiLangSvcClient> func = null;
            int tryint = 0;
            // Recursive retry: each failure raises tryint and waits 10 ms, and the eleventh
            // failure (tryint 11) returns null, so at most eleven clients are tried.
            func = () =>
            {
                Uri myUri;
                try
                {
                    myUri = new Uri(uri);
                    var client = NewClient(myUri);
                    // A newly built client is in the Created state, so Open runs on each attempt.
                    if (client.State != CommunicationState.Opening) client.Open();
                    return client;
                }
                catch
                {
                    tryint++;
                    if (tryint > 10) return null;
                    Thread.Sleep(10);
                    return func();
                }
            };
            return func();
        }
        public static MultiLangSvcClient GetServiceOrg()
        {
            return GetServiceOrg(UriString);
        }
        public static MultiLangSvcClient GetServiceOrg(string uri)
        {
            // There is no retry or catch here; a malformed URI throws to the caller.
            Uri myUri = new Uri(uri);
            var client = NewClient(myUri);
            return client;
        }

        /// <summary>
        /// The client is built from code, so no endpoint in a .config file is needed.
        /// </summary>
        static MultiLangSvcClient NewClient(Uri uri)
        {
            // Message size and reader quotas are raised to int.MaxValue so large replies are not
            // rejected by the binding's smaller defaults.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            return new MultiLangSvcClient(binding, new EndpointAddress(uri));
        }

        public static bool TestMultiLangWcf()
        {
            try
            {
                using (var Client = new WebClient())
                {
                    Client.Encoding = Encoding.GetEncoding("gb2312");
                    // The body is discarded; only a successful download counts, and any exception
                    // yields false.
                    var inputString = Client.DownloadString(UriString);
                    return true;

                }
            }
            catch { return false; }
        }
    }
}
