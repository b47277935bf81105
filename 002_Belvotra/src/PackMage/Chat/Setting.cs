/*
 * Holds public static delegate hooks that give chat code access to window handling, system-message
 * dates, chat-box loading and saving, client version and server-list operations. The code that
 * assigns each field provides its behaviour. Each field is null until assigned, so invoking one
 * directly before then throws a NullReferenceException.
 */
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 聊天事件委托及处理
    /// </summary>
    public class Setting
    {
        public static Action<IntPtr> SetForegroundWindow;
        public static Action<string> SystemMsgEvent;
        public static Action<DateTime> WriteSystemMsgDate;
        public static Func<DateTime?> LastReadSystemMsgDate;

        public static Func<string> GetClientVersion;
        public static Action<Form> FlashWindow;

        public static Action<string, string> ChatLoadBox;
        public static Action<string, string> ChatSaveBox;
        public static Func<string[]> GetBoxParams;
        public static Action<DateTime> RefalshClientChatBox;

        public static Action<ChatBox> Add2Client;
        public static Action<string, int, string> DeleteChatBox;
        public static Func<List<string>> GetCurrentServerList;

        public static Action DoAfterSetDemo;
    }
}
