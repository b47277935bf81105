using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Threading.Tasks;

namespace Belvotra.PackMage.Connect2WCF.ServiceReference {
    public partial class WcfServiceClient {
        /// <summary>
        /// Under Mono a Begin/End call of an operation whose sync form has out parameters sends its
        /// inputs in the wrong places and loses the out values, so there the Begin/End pair runs the
        /// sync operation on a task instead, and its completion runs in the caller's SynchronizationContext
        /// (the UI thread), as the XxxAsync/XxxCompleted pattern does on .NET; a sync call runs without the
        /// caller's context. Elsewhere the channel is used as it is. The language and quotation clients
        /// (011, 008) use the same channel.
        /// </summary>
        protected override IWcfService CreateChannel() {
            return SyncBackedChannel<IWcfService>.Wrap(base.CreateChannel());
        }

        public class SyncBackedChannel<T> : RealProxy, IRemotingTypeInfo {
            private readonly T _channel;

            SyncBackedChannel(T channel) : base(typeof(T)) {
                _channel = channel;
            }

            public static T Wrap(T channel) {
                return Type.GetType("Mono.Runtime") == null ? channel : (T)new SyncBackedChannel<T>(channel).GetTransparentProxy();
            }

            // The proxy casts to what the channel is (IClientChannel too, which ClientBase asks for).
            public string TypeName { get; set; }
            public bool CanCastTo(Type type, object o) { return type.IsInstanceOfType(_channel); }

            public override IMessage Invoke(IMessage msg) {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                var args = call.Args;
                try {
                    var sync = method.DeclaringType == typeof(T) && method.Name.StartsWith("Begin") ? typeof(T).GetMethod(method.Name.Substring(5)) : null;
                    if (sync != null) {
                        var all = sync.GetParameters();
                        var syncArgs = new object[all.Length];
                        int i = 0;
                        foreach (var p in all.Where(x => !x.IsOut)) syncArgs[p.Position] = args[i++];
                        var callback = (AsyncCallback)args[i];
                        var task = Task.Factory.StartNew(state => new object[] { sync.Invoke(_channel, syncArgs), syncArgs }, args[i + 1]);
                        var ctx = SynchronizationContext.Current;
                        if (callback != null) task.ContinueWith(t => { if (ctx == null) callback(t); else ctx.Post(_ => callback(t), null); });
                        return new ReturnMessage(task, null, 0, call.LogicalCallContext, call);
                    }
                    if (method.DeclaringType == typeof(T) && method.Name.StartsWith("End") && typeof(T).GetMethod("Begin" + method.Name.Substring(3)) != null) {
                        var task = (Task<object[]>)args[args.Length - 1];
                        object[] res;
                        try { res = task.Result; }
                        catch (AggregateException e) { throw e.InnerException; }
                        var syncArgs = (object[])res[1];
                        var outs = typeof(T).GetMethod(method.Name.Substring(3)).GetParameters().Where(x => x.IsOut).Select(x => syncArgs[x.Position]).ToList();
                        outs.Add(task);
                        return new ReturnMessage(res[0], outs.ToArray(), outs.Count, call.LogicalCallContext, call);
                    }
                    // A sync call waits for Mono's own async request, whose steps would be posted to the
                    // caller's SynchronizationContext (the blocked UI thread) and wait out the timeout.
                    var caller = SynchronizationContext.Current;
                    SynchronizationContext.SetSynchronizationContext(null);
                    try {
                        var ret = method.Invoke(_channel, args);
                        return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
                    }
                    finally { SynchronizationContext.SetSynchronizationContext(caller); }
                }
                catch (TargetInvocationException e) {
                    return new ReturnMessage(e.InnerException, call);
                }
                catch (Exception e) {
                    return new ReturnMessage(e, call);
                }
            }
        }
    }
}
