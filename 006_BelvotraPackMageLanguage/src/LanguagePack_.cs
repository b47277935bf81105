/*
 * Collects named interface texts into per-class packs. Each subclass of LanguagePack<T> passes
 * itself as T and declares public static Field members, each holding a lookup key and a default
 * text. A key has the form "_" + short class name + "_" + member name. ID builds it either when
 * GetField creates the entry or later, when AllFields names entries that have no name. AllFields
 * uses reflection once per subclass and caches the resulting list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Belvotra.PackMage.Language
{
    /// <summary>
    /// The subclasses below pass themselves as T; both ID and the reflection in GetFieldsListRef
    /// read typeof(T), so keys and collected fields always come from the type given as T.
    /// </summary>
    public class LanguagePack<T>
    {
        /// <summary>
        /// Because this is a static field in a generic class, each closed type such as
        /// LanguagePack&lt;Server&gt; or LanguagePack&lt;PackMage&gt; has its own cache; it stays
        /// null until AllFields is first read.
        /// </summary>
        static List<object> _instance = null;
        /// <summary>
        /// Builds a key from the short type name of T and the member name, e.g. T =
        /// Belvotra.PackMage.Language.Server and name "Login" give "_Server_Login".
        /// </summary>
        protected static string ID(string name)
        {
            // ToString gives the full name with namespace; for a nested type the last segment
            // keeps its '+', e.g. "Outer+Inner", and that goes into the key unchanged.
            string tstr = typeof(T).ToString();
            // With no namespace, LastIndexOf returns -1, so Substring starts at 0 and the whole
            // type name is kept.
            return "_" + tstr.Substring(tstr.LastIndexOf(".") + 1) + "_" + name;
        }
        protected static Field GetField(string name, string detail)
        {

            // The name argument, not the C# field name, forms the key, so PackMage.Ouput gets
            // "_PackMage_Ouput"; changing this string changes the key any lookup must use.
            return new Field(ID(name), detail);
        }

        public static List<object> AllFields
        {
            get
            {
                // The list is built on the first read and then reused, so it holds the Field
                // objects present at that moment; a static field reassigned afterwards is not
                // reflected.
                if (_instance == null)
                    _instance = GetFieldsListRef();
                return _instance;
            }
        }

        private static List<object> GetFieldsListRef()
        {
            // Only public static fields declared on or inherited by T are read; .NET reflection
            // does not guarantee the order of this array, so the list order should not be relied
            // on.
            FieldInfo[] fields = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public);
            List<object> rev = new List<object>();

            foreach (FieldInfo fi in fields)
            {
                // For a static field the argument to GetValue is ignored, so passing fi has no
                // effect; the result is the Field object the initializer created.
                object f = fi.GetValue(fi);
                if (f is Field)
                {
                    // An entry with a null or empty Name is named here from its C# field name,
                    // e.g. Server.Fast would become "_Server_Fast"; the change is made on the
                    // shared Field object, so it is seen wherever that field is used.
                    if ((f as Field).Name == null || (f as Field).Name == "")
                    {
                        (f as Field).Name = ID(fi.Name);
                    }
                    // Entries are added whether or not they were just named, one per public static
                    // Field.
                    rev.Add(f);
                }
            }


            return rev;
        }
    }

    /// <summary>
    /// Server.Status and PackMage.Status both pass "Status", but the type prefix keeps their keys
    /// apart as "_Server_Status" and "_PackMage_Status".
    /// </summary>
    public class Server : LanguagePack<Server>
    {
        public static Field Name = GetField("Name", "服务器");
        public static Field List = GetField("List", "服务器列表");
        public static Field Alert = GetField("Alert", "警告！");
        public static Field Delay = GetField("Delay", "延时");
        public static Field Login = GetField("Login", "登录");
        public static Field Status = GetField("Status", "状态");
        public static Field Logout = GetField("Logout", "登出");
        public static Field Online = GetField("Online", "User is online! ");
        public static Field Disable = GetField("Disable", "不可用");
        public static Field CrowdOut = GetField("CrowdOut", "你被挤下线了！");
        public static Field Connectted = GetField("Connectted", "已连接");
        public static Field Connectting = GetField("Connectting", "连接中..");
        public static Field DoubleClick = GetField("DoubleClick", "双击选择");
        public static Field SystemError = GetField("SystemError", "System error !");
        public static Field Interrupted = GetField("Interrupted", "通信中断！服务器故障或本地网络中断。");
        /// <summary>
        /// These four are created by an explicit conversion from string instead of GetField, so if
        /// they carry no Name their key comes only from GetFieldsListRef once AllFields is read.
        /// </summary>
        public static Field Fast = (Field)"快";
        public static Field Medium = (Field)"中等";
        public static Field Slow = (Field)"慢";
        public static Field ExtremelySlow = (Field)"极慢";

        public static Field AskToForceLogin = GetField("AskToForceLogin", "Do you want to force login?");
        public static Field InactivedAccount = GetField("InactivedAccount", "Inactive account !");
        public static Field InvalidatedAccount = GetField("InvalidatedAccount", "Invalidated account !");
        public static Field InvalidatedAccountOrPassword = GetField("InvalidatedAccountOrPassword", "Invalidated account or password !");
    }

    /// <summary>
    /// Follows the same pattern as Server: reading PackMage.AllFields collects every public static
    /// Field declared in this class.
    /// </summary>
    public class PackMage : LanguagePack<PackMage>
    {
        public static Field About = GetField("About", "关于我们");
        public static Field AddBox = GetField("AddBox", "加入列表");
        public static Field Edit = GetField("Edit", "编辑");
        public static Field Save = GetField("Save", "保存");
        public static Field Open = GetField("Open", "打开");
        public static Field Drag = GetField("Drag", "拖拽");
        public static Field Zoom = GetField("Zoom", "缩放");
        public static Field File = GetField("File", "文件");
        public static Field Print = GetField("Print", "打印");
        public static Field Reset = GetField("Reset", "还原");
        public static Field Redo = GetField("Redo", "重做");
        public static Field Undo = GetField("Undo", "撤销");
        public static Field Help = GetField("Help", "帮助");
        public static Field Exit = GetField("Exit", "退出");
        public static Field Texture = GetField("Texture", "贴图");
        public static Field Copy = GetField("Copy", "复制");
        public static Field Cut = GetField("Cut", "剪切");
        public static Field ChangePwd = GetField("ChangePwd", "修改密码");
        public static Field Confirm = GetField("Confirm", "确定");
        public static Field Cancel = GetField("Cancel", "取消");
        public static Field Close = GetField("Close", "关闭");
        public static Field Remark = GetField("Remark", "标注");
        public static Field Input = GetField("Input", "导入");
        public static Field Ouput = GetField("Ouput", "导出");
        public static Field Sort = GetField("Sort", "排版");
        public static Field Language = GetField("Language", "语言");
        public static Field BoxLib = GetField("BoxLib", "盒型库");
        public static Field BoxEdit = GetField("BoxEdit", "盒型调参");
        public static Field Unit = GetField("Unit", "单位");
        public static Field Format = GetField("Format", "格式");
        public static Field Preview = GetField("Preview", "预览");
        public static Field Desc = GetField("Desc", "描述");
        public static Field Status = GetField("Status", "状态");
        public static Field Paste = GetField("Paste", "粘贴");
        public static Field Delete = GetField("Delete", "删除");
        public static Field Message = GetField("Message", "提示信息");
        public static Field BoxList = GetField("BoxList", "盒型列表");
        public static Field TurnLeft = GetField("TurnLeft", "左转90");
        public static Field TurnRight = GetField("TurnRight", "右转90");
        public static Field TranslateX = GetField("TranslateX", "X翻转");
        public static Field TranslateY = GetField("TranslateY", "Y翻转");
        public static Field AccountInfo = GetField("AccountInfo", "统计信息");
        public static Field SelectAll = GetField("SelectAll", "全选");
        /// <summary>
        /// Like Fast and Slow in Server, these cast entries depend on AllFields for a key such as
        /// "_PackMage_Success" when their Name is empty.
        /// </summary>
        public static Field Success = (Field)"成功";
        public static Field Failed = (Field)"失败";
        public static Field ExitMessage = GetField("ExitMessage", "确定要退出吗？");
        public static Field QuickLink = GetField("QuickLink", "快捷连接");
        public static Field BackgroundColor = (Field)"背景色";
        public static Field Tool = GetField("Tool", "工具");
        public static Field Window = GetField("Window", "窗口");
        public static Field ExpertMode = GetField("ExpertMode", "值无关联［专家模式］");
        public static Field UpdateRuning = (Field)"更新程序已运行";
        public static Field UpdateMessage = (Field)"发现新版本，单击“确认”按钮将关闭包装魔术师并启动更新，如需进行保存操作，请单击“取消”按钮";
        public static Field HadUpdate = (Field)"当前为最新版本";
        public static Field ZoomLikeBox = GetField("ZoomLikeBox","放大镜");
        public static Field FullScreen = GetField("FullScreen", "全屏");
        public static Field Color = (Field)"颜色";
        public static Field RegnowWarning = (Field)"本账号只能受限试用，请免费成为正式用户继续使用完整功能"; 
   }

}
