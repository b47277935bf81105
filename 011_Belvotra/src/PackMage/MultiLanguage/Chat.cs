/*
 * Declares the chat screen's display texts as public static Field members of a language pack, each
 * holding a Chinese default string and reached as Chat.Friend, Chat.Send and so on. A few are
 * built through GetField with an English key and the text. The rest are assigned straight from a
 * string literal, which compiles only through an implicit conversion from string to Field.
 */
namespace Belvotra.PackMage.MultiLanguage
{
    public class Chat : LanguagePack<Chat>
    {
        public Chat()
        {
        }
		

         /// <summary>
         /// These five pair an English key with the Chinese text through GetField, unlike the plain
         /// string assignments that follow.
         /// </summary>
         public static Field Friend = GetField("Friend", "好友");
         public static Field BlackList = GetField("BlackList", "黑名单");
         public static Field LastContact = GetField("LastContact", "最近联系");
         public static Field Online = GetField("Online", "在线");
         public static Field Group = GetField("Group", "群");
         /// <summary>
         /// From here on, each field gets only its Chinese text, converted from the literal, with
         /// no separate key passed.
         /// </summary>
         public static Field HistoryRecord = "聊天记录";
         public static Field Send = "发送";
         public static Field EmptyMessage = "消息不能为空！";
         public static Field Reject = "拒绝";
         public static Field Accept = "同意";
         public static Field OperationFail = "操作失败，可能连接已中断！";
         public static Field Notice = "提示";
         public static Field MakeNote = "好友的姓名备注";
         public static Field HaveAccepted = "您已同意";
         public static Field HaveRejected = "您已拒绝";
         public static Field Myself = "我";
         /// <summary>
         /// Holds the same text as Myself, but as a separate field, so either can be changed
         /// without touching the other.
         /// </summary>
         public static Field IorMe = "我";
         public static Field ChatSetting = "我的设置";
         public static Field Authentication = "身份验证";
         public static Field StrangerChat = "陌生人消息";
         public static Field EveryOne = "允许任何人";
         public static Field NeedIdentify = "需要身份验证";
         public static Field Nobody = "不允许任何人";
         public static Field AllowedStranger = "接收陌生人消息";
         public static Field NoStranger = "不接受陌生人消息";
         public static Field Confirm = "确定";
         public static Field Cancel = "取消";
         public static Field ExitedGroup = "已退群";
         public static Field Connecting = "正在连接";
         public static Field Interrupted = "连接中断，重新尝试！";
         public static Field SureToExit = "你确定要退出吗？";
         public static Field EnterRequest = "请输入您的验证信息";
         public static Field AddContact = "加为好友";
         public static Field DeleteContact = "删除好友";
         public static Field Block = "加入黑名单";
         public static Field ClientService = "客服";
         public static Field CheckDetail = "查看个人资料";
         public static Field BasicInfo = "基础信息";
         public static Field ContactInfo = "联系方式";
         /// <summary>
         /// The four labels through Email end in a full-width colon, so they read as captions
         /// placed ahead of a value.
         /// </summary>
         public static Field UserID = "用户ID：";
         public static Field UserName = "用户姓名：";
         public static Field Telephone = "手机号码：";
         public static Field Email = "邮箱：";
         public static Field SearchFailed = "本次查询失败，请重新尝试！";
         public static Field Close = "关闭";
         public static Field BlackTalk = "黑名单不能聊天！";
         public static Field SystemMsg = "系统消息";
         #region 


        /// <summary>
        /// Texts for edit commands and box handling, followed by messages for trial (guest)
        /// accounts.
        /// </summary>
        public static Field Cut = "剪切";
        public static Field Copy = "复制";
        public static Field Paste = "粘贴";
        public static Field Delete = "删除";
        public static Field Preview = "预览";
        public static Field Load = "加载";
        public static Field Save = "保存";
        /// <summary>
        /// Same text as Delete, but kept as its own field so it can differ from the general Delete.
        /// </summary>
        public static Field BoxDelete = "删除";
        public static Field SendCurBox = "发送当前盒型";
        public static Field TrialUser = "游客";
        /// <summary>
        /// Two trial-account messages: this one says the trial account lacks the right and should
        /// register, and the next says the target is a guest and the action cannot run.
        /// </summary>
        public static Field RegnowAlertNoRight = "试用帐号无此权限，请注册获取更多权限。";
        public static Field RegnowAlertCannot = "对象为游客，无法执行此操作！";
        #endregion

    }

}
