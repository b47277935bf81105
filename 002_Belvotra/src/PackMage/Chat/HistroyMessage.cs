/*
 * Pages a one-to-one chat history that mixes messages already on the server with messages received
 * live, numbering pages from 1 (oldest) up to the newest. FirstClick asks the server
 * asynchronously for a contact's history row count, search time and newest history page, and
 * caches them in _HistoryDesc and _HistoryData. It must have succeeded before GetPageData is
 * called for that user, because GetPageData indexes _HistoryDesc directly. GetPageData works out
 * which history pages and which queued live messages make up the requested page. It pulls missing
 * history pages synchronously through the LoadWcfData overloads, which cache each page under the
 * user ID joined with the page number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System.Collections.Concurrent;
using Belvotra.PackMage.ControlLib;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    class HistroyMessage
    {
        /// <summary>
        /// Keyed by user ID; Count is the number of server-side history rows, and SearchTime is
        /// passed back to the server on every page fetch.
        /// </summary>
        public static ConcurrentDictionary<string, ItemA> _HistoryDesc = new ConcurrentDictionary<string, ItemA>();//用户-历史总行数、历史总查询时间
        /// <summary>
        /// The key is the user ID with the page number appended, so "bob" and page 3 give "bob3";
        /// history pages are numbered with the oldest, possibly partial page as 1.
        /// </summary>
        public static ConcurrentDictionary<string, List<F_Get_Offline_MessageResult>> _HistoryData = new ConcurrentDictionary<string, List<F_Get_Offline_MessageResult>>();//【用户+pageid】-历史消息
        /// <summary>
        /// 实时消息
        /// </summary>
        public static ConcurrentDictionary<string, ConcurrentQueue<F_Get_Offline_MessageResult>> _NewData = new ConcurrentDictionary<string, ConcurrentQueue<F_Get_Offline_MessageResult>>();//联系人-实时消息队列
        /// <summary>
        /// 每页行数
        /// </summary>
        public static int _PageLength = 20;
        /// <summary>
        /// 判断历史数据窗口是否是第一次加载，如果是，每页长度由配置文件（服务器）控制
        /// </summary>
        private static bool isFirstLink = true;
        /// <summary>
        /// 分页获取历史数据
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="pageID">页编号，当pageid&lt;=0时，不处理；首先加载最大的pageid</param>
        /// <returns></returns>
        public static List<F_Get_Offline_MessageResult> GetPageData(string userID, int pageID)
        {
            // Page IDs start at 1; zero or negative IDs give null rather than an empty list, as do
            // IDs past the last page below.
            if (pageID <= 0)
                return null;

            //计算总页数
            int totalPageNum = (_HistoryDesc[userID].Count + (_NewData.ContainsKey(userID) ? _NewData[userID].Count : 0) + _PageLength - 1) / _PageLength;
            // Counts only server history pages, the oldest of which holds H % L rows when H is not
            // a multiple of L.
            int totalHisPageNum = (_HistoryDesc[userID].Count + _PageLength - 1) / _PageLength;
            int totalRow = _HistoryDesc[userID].Count + (_NewData.ContainsKey(userID) ? _NewData[userID].Count : 0);

            if (pageID > totalPageNum)
                return null;

            //求出从某页开始，该页的实际行数
            int firstRow = _HistoryDesc[userID].Count % _PageLength;
            // startRow is the 1-based row number, counted from the oldest message, of the last row
            // on the requested page, because display pages are cut back from the newest row in
            // full blocks of _PageLength. With 45 history rows, 7 live rows and length 20 there
            // are 3 pages, ending at rows 12, 32 and 52.
            int startRow = totalRow - (totalPageNum - pageID) * _PageLength;

            // A page that ends at least a full page beyond the history lies wholly in the live
            // queue, so it is cut from the queue newest-first and then reordered oldest-first.
            if (startRow >= _HistoryDesc[userID].Count + _PageLength)
                return _NewData[userID].OrderByDescending(x => x.Msg_Time).Skip(_PageLength * (totalPageNum - pageID)).Take(_PageLength).OrderBy(x => x.Msg_Time).ToList();
            
            // When the page ends inside the history, its offset from the end of history page
            // pageID decides the case: it matches that page, spans pageID and pageID+1, or spans
            // pageID-1 and pageID.
            if (startRow <= _HistoryDesc[userID].Count)//分为3种情况
            {
                // Row where history page pageID ends, with the partial page first; 45 rows at
                // length 20 gives history pages ending at rows 5, 25 and 45.
                int historyFirestPage = firstRow + (firstRow == 0 ? pageID : pageID - 1) * _PageLength;
                if (startRow == historyFirestPage)
                {
                    // Exact match: the cached history page is returned as is.
                    LoadWcfData(userID, _HistoryDesc[userID].SearchTime, pageID);
                    return _HistoryData[userID + pageID.ToString()];
                }
                else if (startRow > historyFirestPage)//当前页为一页，包括本次加载的第一页
                {
                    // With 45 history and 7 live rows, page 1 ends at row 12 and history page 1 at
                    // row 5. So 7 rows come from history page 2, and up to 13 newest rows come
                    // from history page 1, which holds only 5, giving 12 rows.
                    LoadWcfData(userID, _HistoryDesc[userID].SearchTime, pageID + 1, pageID); //中间会重复加载部分
                    List<F_Get_Offline_MessageResult> result = _HistoryData[userID + pageID.ToString()].OrderByDescending(x => x.Msg_Time).Take(_PageLength - (startRow - historyFirestPage)).ToList();//c1
                    result.AddRange(_HistoryData[userID + (pageID + 1).ToString()].Take(startRow - historyFirestPage));//c2
                    return result.OrderBy(x => x.Msg_Time).ToList();//c1+c2
                }
                else//当前页位于两页之间
                {
                    // Here the display page ends before its history page does; pageID-1 may be 0,
                    // which the two-page loader turns into a single-page load, and the pageID > 1
                    // guard skips it.
                    LoadWcfData(userID, _HistoryDesc[userID].SearchTime, pageID, pageID - 1);
                    List<F_Get_Offline_MessageResult> result = _HistoryData[userID + pageID.ToString()].Take(_HistoryData[userID + pageID.ToString()].Count - (historyFirestPage - startRow)).ToList();//a1
                    if (pageID > 1)
                        result.AddRange(_HistoryData[userID + (pageID - 1).ToString()].OrderByDescending(x => x.Msg_Time).Take(historyFirestPage - startRow));//a2
                    return result.OrderBy(x => x.Msg_Time).ToList();//a1+a2
                }
            }
            else
            {
                // The page ends among the live rows but less than a page past the history. It
                // joins the first N % L queued live rows with the newest rows of the last history
                // page, so 45 history and 7 live rows give page 3 seven live rows plus 13 history
                // rows.
                List<F_Get_Offline_MessageResult> result = _NewData[userID].Take(_NewData[userID].Count % _PageLength).ToList();//b2
                result.AddRange(_HistoryData[userID + totalHisPageNum.ToString()].OrderByDescending(x => x.Msg_Time).Take(_PageLength - _NewData[userID].Count % _PageLength));//b1
                return result.OrderBy(x => x.Msg_Time).ToList();//b1+b2
            }
        }
        /// <summary>
        /// 每次分页加载wcf数据
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="searchTime"></param>
        /// <param name="pageID"></param>
        private static void LoadWcfData(string userID, DateTime searchTime, int pageID)
        {
            // Page 0 does not exist, and a page already cached is not fetched again.
            if (pageID == 0)
                return;

            if (_HistoryData.ContainsKey(userID + pageID.ToString()))
                return;

            int totalHisPageNum = (_HistoryDesc[userID].Count + _PageLength - 1) / _PageLength;
            List<F_Get_Offline_MessageResult> res = new List<F_Get_Offline_MessageResult>();
            // The server takes a page offset counted back from the newest history page, so the
            // newest page is requested as 0; res is assigned inside the delegate and read after
            // RunSync returns.
            Action<WcfServiceClient> func = (wcf) => { res = wcf.GetHistoryByID(Connect2WCF.Connect2WCF.User, userID, ChatType.P2P, _HistoryDesc[userID].SearchTime, totalHisPageNum - pageID, false).ToList(); };
            Connect2WcfEx.RunSync(func);
            _HistoryData[userID + pageID.ToString()] = res.ToList();
        }
        /// <summary>
        /// 加载wcf数据，一次加载两页
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="searchTime"></param>
        /// <param name="pageID1">页数靠前</param>
        /// <param name="pageID2">页数靠后</param>
        private static void LoadWcfData(string userID, DateTime searchTime, int pageID1, int pageID2)
        {
            // A zero page ID, which comes from pageID - 1 on page 1, falls back to loading only
            // the other page.
            if (pageID1 == 0)
            {
                LoadWcfData(userID, searchTime, pageID2);
                return;
            }
            if (pageID2 == 0)
            {
                LoadWcfData(userID, searchTime, pageID1);
                return;
            }
            // When pageID1 is not yet cached, both pages come from one request with the last
            // argument true and the offset taken from pageID1. The first _PageLength rows are
            // stored as pageID1 and the rest as pageID2.
            if (!_HistoryData.ContainsKey(userID + pageID1.ToString()) && !_HistoryData.ContainsKey(userID + pageID1.ToString()))
            {
                int totalHisPageNum = (_HistoryDesc[userID].Count + _PageLength - 1) / _PageLength;
                List<F_Get_Offline_MessageResult> res = new List<F_Get_Offline_MessageResult>();
                Action<WcfServiceClient> func = (wcf) => { res = wcf.GetHistoryByID(Connect2WCF.Connect2WCF.User, userID, ChatType.P2P, _HistoryDesc[userID].SearchTime, totalHisPageNum - pageID1, true).ToList(); };
                Connect2WcfEx.RunSync(func);
                _HistoryData[userID + pageID1.ToString()] = res.Take(_PageLength).ToList();
                _HistoryData[userID + pageID2.ToString()] = res.Skip(_PageLength).ToList();
            }
            else
            {
                // Otherwise each page is loaded on its own, and the single-page loader skips any
                // page already cached.
                LoadWcfData(userID, searchTime, pageID1);
                LoadWcfData(userID, searchTime, pageID2);
            }
        }
        /// <summary>
        /// 每次点击新加载项时，第一次立即查询历史行数、历史总查询时间
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="chatType"></param>
        /// <param name="showHead"></param>
        public static void FirstClick(string userID, ChatType chatType, Action<int> showHead)
        {
            // History is summarized once per user; later clicks reuse the cached count, search
            // time and pages.
            if (_HistoryDesc.ContainsKey(userID))
                return;
            // idx is captured by the completion handler, so it counts errors across every response
            // to this request, and only the fifth one shows a message box.
            int idx = 0;
            Action<WcfServiceClient, Action<bool>> evert = (sc, ifError) =>
            {
                // The handler is attached to the client that RunAsync passes in, and ifError
                // reports each outcome back to RunAsync.
                sc.GetHistoryCompleted += (s, e) =>
                {
                    bool isErr = e.Error != null;
                    if (isErr)
                    {
                        //第5次出错时提示
                        if (++idx == 5)
                            MessageBox.Show("Wrong!");
                        ifError(true);
                    }
                    else
                    {
                        //每次加载的页长度->配置文件（服务器）
                        if (isFirstLink)
                        {
                            // Only the first successful response in the process sets _PageLength
                            // from the server; the same isFirstLink flag is sent with each
                            // request.
                            _PageLength = e.pageLength;
                            isFirstLink = false;
                        }

                        ItemA ia = new ItemA() { Count = e.count, SearchTime = e.searchTime };
                        _HistoryDesc.AddOrUpdateEx(userID, ia);
                        //计算总页数
                        int totalHisPageNum = (e.count + _PageLength - 1) / _PageLength;
                        List<F_Get_Offline_MessageResult> fgomr = e.Result.ToList();
                        _HistoryData.AddOrUpdateEx(userID + totalHisPageNum.ToString(), fgomr);
                        //用于显示页编号
                        showHead(totalHisPageNum);
                        ifError(false);
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(evert, (wcf) => wcf.GetHistoryAsync(Connect2WCF.Connect2WCF.User, userID, chatType, isFirstLink), 5);
        }
    }
}
