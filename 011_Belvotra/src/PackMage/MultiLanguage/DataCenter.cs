/*
 * Keeps process-wide cached lists of language records for the current user. OriginMsLst loads its
 * cache on first read, from the local XML store if it has entries and otherwise from the service,
 * and falls back to three built-in entries when both give nothing. TargetMsLst filters that list
 * again on every read, and InitData clears both caches so the next read reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.MultiLanguage
{
    public class DataCenter
    {
        /// <summary>
        /// A null or empty list means not loaded, and a queued background refresh may replace it
        /// after it has been returned.
        /// </summary>
        static List<ServiceReference.Multi_Language_M> _originMsLst;
        static List<ServiceReference.Multi_Language_M> _targetMsLst;
        /// <summary>
        /// 初始化，用于改变语言
        /// </summary>
        public static void InitData()
        {
            // Clearing the origin cache is what forces a reload, because the target list is
            // recomputed on every read anyway.
            _originMsLst = null;
            _targetMsLst = null;    //restore TargetMsLst List  
        }

        /// <summary>
        /// 保存该用户自己设置的本地语言的本地语种。每台电脑登录都保存默认的Setting.Language，但是可以以后改变。每个用户可以设置不同的语言。
        /// </summary>
        public static List<ServiceReference.Multi_Language_M> OriginMsLst
        {
            get
            {
                if (_originMsLst == null || _originMsLst.Count == 0)
                {
                    List<ServiceReference.Multi_Language_M> msLst = null;
                    XmlMultiLanguage.LoadXmlMsLst(ref msLst);
                    if (msLst != null && msLst.Count > 0)
                    {
                        _originMsLst = msLst;
                        // Local data is returned at once, and the queued task waits 10 seconds,
                        // then replaces the cache with the service's list and writes it to XML, so
                        // callers may see the XML list first and the service list later.
                        StaticMethods.RunTask(() =>     //异步更新
                        {
                            System.Threading.Thread.Sleep(10000);
                            Connect2WCF.RunSync(sc => _originMsLst = sc.GetRelatedLangMsByUserID(Setting.UserID, 0), 1);
                            XmlMultiLanguage.UpdataMsLst(_originMsLst);
                            XmlMultiLanguage.SaveXml();
                        });              
                    }
                    else
                    {
                        // With no local data, the service is queried on this thread before the
                        // property returns.
                        Connect2WCF.RunSync(sc => _originMsLst = sc.GetRelatedLangMsByUserID(Setting.UserID, 0), 1); //获取该用户管理语言主表
                        if (_originMsLst == null || _originMsLst.Count == 0)
                        {
                            // If the service also gives nothing, three built-in entries are used
                            // and not saved to XML, so the service is asked again only after
                            // InitData clears the cache.
                            _originMsLst = new List<ServiceReference.Multi_Language_M>();

                            _originMsLst.Add(new ServiceReference.Multi_Language_M()
                            {
                                English_Name = "China",
                                Chinese_Name = "简体中文",
                                Short_Name = "ZH-CN",
                                Description = "简体中文",
                                Who_Admin = "97"
                            });

                            _originMsLst.Add(new ServiceReference.Multi_Language_M()
                            {
                                English_Name = "Hongkong",
                                Chinese_Name = "繁體中文（香港）",
                                Short_Name = "ZH-HK",
                                Description = "繁體中文（香港）",
                                Who_Admin = "97"
                            });

                            _originMsLst.Add(new ServiceReference.Multi_Language_M()
                            {
                                English_Name = "United Kingdom",
                                Chinese_Name = "英国",
                                Short_Name = "GB",
                                Description = "English (UK)",
                                Who_Admin = "97"
                            });

                            Console.WriteLine("获取源语种失败！");
                        }
                        else
                        {
                            // Service data is written to XML so that later loads can take the
                            // local path.
                            XmlMultiLanguage.UpdataMsLst(_originMsLst);
                            XmlMultiLanguage.SaveXml();
                        }
                    }
                }
                return _originMsLst;
            }
        }

        /// <summary>
        /// 保存目标语种
        /// </summary>
        public static List<ServiceReference.Multi_Language_M> TargetMsLst
        {
            get
            {
                // Keeps entries that list the user in the comma-separated Who_Admin field or that
                // allow translation, and wrapping both sides in commas matches whole IDs only:
                // Who_Admin "12,97" becomes ",12,97,", which contains ",97," but not ",9,".
                _targetMsLst =
                    OriginMsLst.
                    Where(t => ("," + t.Who_Admin + ",").Contains("," + Setting.UserID + ",") || t.Allow_Translate == true).
                    ToList(); //获取目标语种主表(过滤原始语种)

                if (_targetMsLst == null)
                {
                    _targetMsLst = new List<ServiceReference.Multi_Language_M>();
                    Console.WriteLine("获取目标语种失败！");
                }

                return _targetMsLst;
            }
        }
    }
}
