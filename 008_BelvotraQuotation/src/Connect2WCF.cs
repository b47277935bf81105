/*
 * Runs calls against the quotation service with a fresh client for each attempt, and retries when
 * a call fails. Each method takes an unopened client from WcfClient.GetServiceOrg, opens it and
 * hands it to caller delegates. It then closes the client, aborting it if Close throws. On failure
 * it starts a new attempt until the count in times is used up. Attempts are recursive calls of a
 * local delegate, which share one counter through its closure.
 */
using Belvotra.Quotation.ServiceReference;
using System;
using System.Threading;

namespace Belvotra.Quotation
{
    public class Connect2WCF
    {
        /// <summary>
        /// act gets an open client. Any exception from Open or act aborts the client and starts
        /// another attempt, so with times = 3 at most three clients are tried. A times of 0 or less
        /// still gives one attempt. The caller is not told when the last attempt fails.
        /// </summary>
        public static void RunSync(Action<QuotSvcClient> act, int times = 1)
        {
            int n = 0;
            Action toDo = null;
            toDo = delegate ()
            {

                var sc = WcfClient.GetServiceOrg("");
                try
                {
                    if (sc.State != System.ServiceModel.CommunicationState.Opening)
                        sc.Open();
                    act(sc);
                    // A failed Close comes after act succeeded, so it only aborts the client and
                    // does not count as a failed attempt.
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                }
                catch
                {
                    sc.Abort();
                    n++;
                    if (n < times)
                    {
                        Thread.Sleep(1);
                        toDo();
                    }
                }
            };

            toDo();
        }

        /// <summary>
        /// 如果错误，自动关闭
        /// completedAct是启动一个异步过程中，异步完成以后运行一段代码，并且设置一个函数用于处理Act是否出错
        /// doDetail是启动一个异步的过程，但是并没有Close方法
        /// </summary>
        /// <param name="doDetail">使用异步方法</param>
        /// <param name="completedAct">异步的函数触发的事件</param>
        /// <param name="times">次数</param>
        /// <param name="failAct">最后一次打开或启动仍出错以后运行</param>
        public static void RunAsync(Action<QuotSvcClient, Action<bool>> completedAct, Action<QuotSvcClient> doDetail, int times = 1, Action failAct = null)
        {
            // Counts failed attempts. The retry callback and the catch block both add to it, so
            // both kinds of failure use up the same budget of times.
            int trytimes = 0;
            Action toDo = null;
            toDo = delegate ()
            {
                var sc = WcfClient.GetServiceOrg("");
                // Handed to completedAct so the caller can end the call from its completion
                // handler. Passing true closes this client and, while attempts remain, starts a
                // new one. Passing false only closes it.
                Action<bool> act = delegate (bool b)  // 参数表示的是是否出错
                {
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                    if (b)
                    {
                        {
                            trytimes++;
                            if (trytimes < times)
                            {
                                Thread.Sleep(1);
                                toDo();
                            }
                        }
                    }
                };
                if (completedAct != null)
                    completedAct(sc, act);
                try
                {
                    sc.Open();  // 要触发异步的WCF事件， 可能需要Open Service
                    doDetail(sc);
                }
                catch
                {
                    sc.Abort();
                    // failAct runs only here, after Open or doDetail fails on the last attempt.
                    // Failures reported through act(true) never reach it.
                    trytimes++;
                    if (trytimes < times)
                    {
                        Thread.Sleep(1);
                        toDo();
                    }
                    else if (failAct != null)
                        failAct();
                }
            };
            toDo();
        }

        /// <summary>
        /// 如果错误，自动关闭
        /// bindingCompleted用于绑定异步完成的事件
        /// actStartAsync是启动一个异步的过程，但是并没有Close方法
        /// </summary>
        /// <param name="bindingCompleted">绑定异步的函数触发的事件</param>
        /// <param name="actStartAsync">使用异步方法</param>
        /// <param name="actAfterSuccess">成功以后运行</param>
        /// <param name="actError">出错以后运行</param>
        /// <param name="times">次数</param>
        public static void RunAsync<T>(Action<QuotSvcClient, EventHandler<T>> bindingCompleted, Action<QuotSvcClient> actStartAsync, Action<T> actAfterSuccess, Action<Exception, int> actError = null, int times = 1) where T : System.ComponentModel.AsyncCompletedEventArgs
        {
            int trytimes = 0;
            Action toDo = null;
            toDo = delegate ()
            {
                var sc = WcfClient.GetServiceOrg("");
                Action<bool> ifError = delegate (bool b)  // 参数表示的是是否出错
                {
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                    if (b)
                    {
                        {
                            trytimes++;
                            if (trytimes < times)
                            {
                                Thread.Sleep(1);
                                toDo();
                            }
                        }
                    }
                };
                // Turns the completion event into an outcome. When Error is set, actError gets the
                // exception and the number of attempts already failed (0 on the first), then the
                // client is closed and retried. Otherwise actAfterSuccess gets the event arguments
                // and the client is only closed. Unlike failures in Open, every failed completion
                // reaches actError.
                var doCompleted = new EventHandler<T>(delegate (object a, T b)
                {
                    bool error = b.Error != null;
                    if (error)
                    {
                        if (actError != null)
                            actError(b.Error, trytimes);
                        ifError(true);
                    }
                    else
                    {
                        if (actAfterSuccess != null)
                            actAfterSuccess(b);
                        ifError(false);
                    }
                });

                // bindingCompleted must attach doCompleted to the client's completion event, or no
                // result will ever close the client.
                if (bindingCompleted != null)
                    bindingCompleted(sc, doCompleted);
                try
                {
                    sc.Open();  // 要触发异步的WCF事件， 可能需要Open Service
                    if (actStartAsync != null)
                        actStartAsync(sc);
                    // Without a binding there is no completion to wait for, so the client is
                    // closed as soon as the start call returns.
                    if (bindingCompleted == null)
                        ifError(false);
                }
                catch (Exception e)
                {
                    // A failure while opening or starting is retried without calling actError;
                    // only the failure of the last attempt is reported.
                    sc.Abort();
                    // This is checked before the increment. With times = 2, the second failure has
                    // trytimes 1, and since 1 + 1 >= 2, actError gets trytimes 1.
                    if (trytimes + 1 >= times && actError != null)
                        actError(e, trytimes);
                    trytimes++;
                    if (trytimes < times)
                    {
                        Thread.Sleep(1);
                        toDo();
                    }
                }
            };
            toDo();
        }
    }
}
