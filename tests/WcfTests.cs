/*
 * Tests the client against a server started in the same process: message delivery through the
 * polling loop, ending the loop when the same user signs in again, and rights checks. Every
 * sign-in goes through a helper that records the user, and disposal signs all recorded users out.
 * The loop tests set the static user and callback, start the loop and wait up to 30 seconds on an
 * event. They then stop the loop and clear the callback in finally, so the next test starts
 * without them.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    // The WCF client (004) against the stand-in server, started in this process.
    [Collection("WcfServer")]
    public class WcfTests : IDisposable
    {
        /// <summary>
        /// Filled by Login; Dispose logs out each entry once the test ends.
        /// </summary>
        readonly List<UserCode> _signedIn = new List<UserCode>();

        public WcfTests()
        {
            // xUnit builds a new instance for every test, so this runs before each test, and the
            // client address is set after the server start.
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
        }

        public void Dispose()
        {
            _signedIn.ForEach(u => Connect2WcfEx.RunSync(sc => sc.Logout(u)));
        }

        UserCode Login(string id, string pw, out NMessagge msg)
        {
            UserCode user = null;
            var m = NMessagge.None;
            // An out parameter cannot be assigned inside a lambda, so the call writes to the
            // locals user and m, and m is copied to msg afterwards.
            Connect2WCF.Connect2WCF.RunSync(sc => user = sc.UserLogin(out m, id, pw, "zh", "0.0.0.0"), 5);
            msg = m;
            // Only successful sign-ins are recorded, so Dispose never logs out null.
            if (user != null) _signedIn.Add(user);
            return user;
        }

        [Fact]
        public void MessageSentIsDeliveredToTheOtherUserByThePollingLoop()
        {
            NMessagge msg;
            var alice = Login("alice", "alice123", out msg);
            // Bob is the polling user and alice is the sender, so the callback should receive
            // exactly alice's chat.
            Connect2WCF.Connect2WCF.User = Login("bob", "bob123", out msg);
            ChatData[] received = null;
            var got = new ManualResetEvent(false);
            Connect2WCF.Connect2WCF.SetMessage = (chats, boxes) => { received = chats; got.Set(); };
            Connect2WCF.Connect2WCF.TurnDelayTime(true);
            Connect2WCF.Connect2WCF.Go();
            try
            {
                DateTime sent;
                Connect2WcfEx.RunSync(sc => sc.SendMessage(out sent, alice, "bob", new[] { "hello bob" }, "P2P"));
                Assert.True(got.WaitOne(30000));
                // One chat from "alice" reading "hello bob" joins to "alice:hello bob", and any
                // extra chat would change the string.
                Assert.Equal("alice:hello bob", string.Join(",", received.Select(x => x.Msg_From + ":" + x.Message)));
            }
            finally
            {
                Connect2WCF.Connect2WCF.Stop();
                Connect2WCF.Connect2WCF.SetMessage = null;
            }
        }

        [Fact]
        public void SigningInElsewhereEndsThePollingLoopWithTheCrowdOutNotice()
        {
            NMessagge msg;
            Connect2WCF.Connect2WCF.User = Login("bob", "bob123", out msg);
            string notice = null;
            var loggedOut = new ManualResetEvent(false);
            Connect2WCF.Connect2WCF.TaskLogout = m => { notice = m; loggedOut.Set(); };
            Connect2WCF.Connect2WCF.TurnDelayTime(true);
            Connect2WCF.Connect2WCF.Go();
            try
            {
                // A second sign-in as bob, also recorded for logout, should make the running loop
                // report the crowd-out notice through TaskLogout.
                Login("bob", "bob123", out msg);
                Assert.True(loggedOut.WaitOne(30000));
                Assert.Equal((string)MultiLanguage.Server.CrowdOut, notice);
            }
            finally
            {
                Connect2WCF.Connect2WCF.Stop();
                Connect2WCF.Connect2WCF.TaskLogout = null;
            }
        }

        [Fact]
        public void RightsCheckIsRefusedUntilTheServerGrantsIt()
        {
            NMessagge msg;
            Connect2WCF.Connect2WCF.User = Login("alice", "alice123", out msg);
            // Before the grant the check fails; after granting Editbox on BOX1, the check with 0
            // passes while the check with 1 stays refused.
            Assert.False(Connect2WCF.Connect2WCF.HasRight2Use("BOX1", 0));
            Server.WcfService.Grant("alice", "Editbox", "BOX1");
            Assert.True(Connect2WCF.Connect2WCF.HasRight2Use("BOX1", 0));
            Assert.False(Connect2WCF.Connect2WCF.HasRight2Use("BOX1", 1));
        }
    }
}
