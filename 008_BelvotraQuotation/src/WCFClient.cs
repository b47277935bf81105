/*
 * Builds clients for the quotation service on one shared binding. The static constructor creates a
 * basic HTTP binding that allows XML string content up to 65536 characters. It replaces the
 * default address with the QuotSvcUri setting when that setting is present. GetServiceOrg returns
 * an unopened client and GetService returns an opened one.
 */
using System;
using System.Threading;
using System.ServiceModel;
using Belvotra.Quotation.ServiceReference;
using System.Xml;

namespace Belvotra.Quotation
{
    public class WcfClient
    {
        private static readonly BasicHttpBinding _Binding;

        /// <summary>
        /// This field is public and writable, so an assignment made after the static constructor
        /// changes the address used by later clients.
        /// </summary>
        public static string UriString = "http://quote-service.example/QuotSvc.svc";
        private static string _urlHead = null;

        static WcfClient()
        {
            // 静态构造函数HttpBinding
            _Binding = new BasicHttpBinding()
            {
                // 设置最大的Xml字符串长度
                ReaderQuotas = new XmlDictionaryReaderQuotas() { MaxStringContentLength = 65536 }
            };
            // The service address comes from the program's settings (QuotSvcUri in Quotation.exe.config).
            var uri = System.Configuration.ConfigurationManager.AppSettings["QuotSvcUri"];
            if (!string.IsNullOrWhiteSpace(uri)) UriString = uri;
        }

        /// <summary>
        /// 默认的获取公式服务函数
        /// </summary>
        /// <returns></returns>
        public static QuotSvcClient GetService()
        {
            return GetService(UriString);
        }


        /// <summary>
        /// 获取服务的函数, 失败时重试
        /// </summary>
        /// <returns></returns>
        public static QuotSvcClient GetService(string uri)
        {
            // Each failure waits 10 ms and recurses. After the eleventh failed attempt tryint is
            // 11, which exceeds 10, so null is returned and callers must check for it.
            int tryint = 0;
            Func<QuotSvcClient> func = null;
            func = delegate ()
            {

                try
                {
                    var uri2 = new Uri(uri);
                    var ret = new QuotSvcClient(_Binding, new EndpointAddress(uri2));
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
        /// 获取Url的头部，去掉最后一段路径
        /// </summary>
        /// <returns></returns>
        public static string GetUrlHead()
        {
            // The result is computed once and cached, so later changes to UriString are not seen.
            // For a path a/b/c.svc it keeps a/b, and an address without any slash makes Substring
            // throw.
            if (string.IsNullOrWhiteSpace(_urlHead))
                _urlHead = UriString.Substring(0, UriString.LastIndexOf("/"));
            return _urlHead;
        }

        /// <summary>
        /// 原始的复杂点的获取函数
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static QuotSvcClient GetServiceOrg(string uri = "")
        {
            if (string.IsNullOrWhiteSpace(uri))
                uri = UriString;
            // Unlike GetService, this neither opens the client nor retries. An address that is not
            // a valid absolute URI throws here.
            var uri2 = new Uri(uri);

            return new QuotSvcClient(_Binding, new EndpointAddress(uri2));
        }
    }

}
