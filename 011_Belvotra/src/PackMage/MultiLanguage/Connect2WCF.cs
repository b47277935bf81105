/*
 * Runs calls against a multi-language WCF service client and retries a bounded number of times.
 * Each attempt takes a client from MulLanguageWcfClient.GetServiceOrg(), opens it and passes it to
 * caller callbacks. It then closes the client, or aborts it if closing throws. A failed attempt
 * aborts that client and recursively starts again with a fresh one, sharing the attempt counter
 * through the closure. Exceptions are swallowed, so callers learn of failure only through their
 * own callbacks.
 */
using System;
using System.Threading;
using System.ServiceModel;

namespace Belvotra.PackMage.MultiLanguage
{
    public class Connect2WCF
    {
        /// <summary>
        /// times counts total attempts, not extra retries. With times = 3, failures at counts 0, 1
        /// and 2 retry until the counter reaches 3. Any times of 1 or less gives a single attempt.
        /// </summary>
        public static void RunSync(Action<ServiceReference.MultiLangSvcClient> act, int times = 1)
        {
            int trytimes = 0; //重试次数
            Action toDo = null;
            toDo = () =>
            {
                var sc = MulLanguageWcfClient.GetServiceOrg();
                try
                {
                    // A client already in the Opening state is not opened again. In any other
                    // state Open is called, and if it throws, the catch below retries.
                    if (sc.State != CommunicationState.Opening)
                        sc.Open();

                    act(sc);
                    // A failure while closing only aborts the client; it is not counted as a
                    // failed attempt and act is not run again.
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

                    trytimes++;
                    if (trytimes < times)//重试
                    {
                        Thread.Sleep(1);//休息，让线程能cut in
                        toDo();
                    }

                }

            };

            toDo();
        }//RunSync


        /// <summary>
        /// completedAct receives the client and doAfter before the client is opened, so it can hook
        /// the completion event. It must call doAfter(true) on error or doAfter(false) on success,
        /// or the client is not closed here.
        /// </summary>
        public static void RunAsync(Action<ServiceReference.MultiLangSvcClient, Action<bool>> completedAct,
            Action<ServiceReference.MultiLangSvcClient> doDetail
            , int times = 1)
        {
            int trytimes = 0;
            Action toDo = null;
            toDo = () =>
            {
                var sc = MulLanguageWcfClient.GetServiceOrg();

                // Shares trytimes with the catch below, so failures in starting the call and
                // failures reported later use one attempt count.
                Action<bool> doAfter = (bool isError) =>
                {
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }
                    if (isError)//do again
                    {
                        trytimes++;
                        if (trytimes < times)
                        {
                            Thread.Sleep(1);//休息，让线程能cut in
                            toDo();
                        }
                    }
                };

                if (completedAct != null)
                    completedAct(sc, doAfter);

                try
                {
                    if (sc.State != CommunicationState.Opening)
                        sc.Open();

                    doDetail(sc);

                }
                catch
                {
                    sc.Abort();

                    trytimes++;
                    if (trytimes < times)//重试
                    {
                        Thread.Sleep(1);//休息，让线程能cut in
                        toDo();
                    }

                }
            };

            toDo();
        }//RunAsync


        /// <summary>
        /// bindingCompleted should subscribe the given handler to the client's completed event.
        /// actError receives the count before it is incremented, so with times = 2 it sees 0 and
        /// then 1.
        /// </summary>
        public static void RunAsync<T>(Action<ServiceReference.MultiLangSvcClient, EventHandler<T>> bindingCompleted,
            Action<ServiceReference.MultiLangSvcClient> actStartAsync, Action<T> actAfterSuccess
            , Action<int> actError = null
            , int times = 1)
            where T : System.ComponentModel.AsyncCompletedEventArgs
        {
            EventHandler<T> doCompleted;

            int trytimes = 0;
            Action toDo = null;
            toDo = () =>
            {
                var sc = MulLanguageWcfClient.GetServiceOrg();

                Action<bool> ifError = (bool b) =>
                {
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                        sc.Abort();
                    }

                    if (b) //do again
                    {
                        trytimes++;
                        if (trytimes < times)
                        {
                            Thread.Sleep(1);//休息，让线程能cut in
                            toDo();
                        }
                    }

                };


                // Error on the event args chooses the path: on failure actError runs and a retry
                // follows; on success the args go to actAfterSuccess. Both paths close the client.
                doCompleted = (a, b) =>
                {
                    bool value = (b.Error != null);
                    if (value)
                    {
                        if (actError != null)
                            actError(trytimes);

                        ifError(true);
                    }
                    else
                    {
                        if (actAfterSuccess != null)
                            actAfterSuccess(b);
                        ifError(false);
                    }
                };

                if (bindingCompleted != null)
                    bindingCompleted(sc, doCompleted);

                try
                {
                    if (sc.State != CommunicationState.Opening)
                        sc.Open();

                    if (actStartAsync != null)
                        actStartAsync(sc);

                    // With no bound handler, no completion will close the client, so it is closed
                    // as soon as the call starts.
                    if (bindingCompleted == null)
                        ifError(false);
                }
                catch
                {
                    sc.Abort();

                    if (actError != null)
                        actError(trytimes);

                    trytimes++;
                    if (trytimes < times)//重试
                    {
                        Thread.Sleep(1);//休息，让线程能cut in
                        toDo();
                    }

                }
            };

            toDo();
        }//RunAsync

    }
}
