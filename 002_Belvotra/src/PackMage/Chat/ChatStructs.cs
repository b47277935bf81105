using System;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 最近联系人 (one entry of the recent-contacts tab; a struct, so a missing key reads as FriendID null)
    /// </summary>
    public struct LastContactData
    {
        public int IndexNum;
        public string FriendID;
        public string UserName;
        public bool IsOnline;
    }

    /// <summary>
    /// 聊天中收到的盒型 (a box received in chat, as ChatEx.ChatBoxTempToChatBoxStr builds it)
    /// </summary>
    public struct ChatBoxStruct
    {
        public int SerialNo;
        public string BoxID;
        public string BoxFrom;
        public string BoxTo;
        public string PicName;
        public string CurParams;
        public int? Flag;
        public DateTime CreateTime;
        public bool Status;
    }
}
