/*
 * Holds static delegate hooks through which a host UI calls into the quotation program, along with
 * the Size3D value type. The static constructor fills SetFrontWindow, ShowWinForm, InitUserInfo
 * and BoxQuotationToQuot before any static member is first used. LogoutQuotApp, UpdateCheck,
 * BoxQuotationToPM and BoxQuotationToPMStep stay null here, so whoever invokes them must check for
 * null. Window handles passed as IntPtr are turned back into WinForms controls with
 * Control.FromHandle. Both window helpers fall back to WinForms calls when User32 cannot be
 * loaded.
 */
using Belvotra.Quotation.Modle.ProductModle;
using Belvotra.Quotation.ServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle
{
  /// <summary>PackMage主程序功能功能设置,PackMole主程序UI界面只能调用这个方法设置对应的查询报价程序的功能函数
  /// <para>主程序功能功能设置,PackMole主程序UI界面只能调用这个方法设置对应的查询报价程序的功能函数</para>
  /// <para>调用此函数返回错误近似于查询程序的修改程序会有相应的修改所以须挂机重新同步更新</para>
  /// </summary>
  public class Setting
  {
    #region Window Show Style

    [DllImport("User32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);
    [DllImport("User32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

    /// <summary>
    /// Win32 ShowWindow command values; ShowWinForm passes the literal 8, which is SW_SHOWNA (show
    /// the window without activating it).
    /// </summary>
    private const int SW_HIDE = 0;
    private const int SW_SHOWNORMAL = 1;
    private const int SW_NORMAL = 1;
    private const int SW_MAXIMIZE = 3;
    private const int SW_SHOWMINIMIZED = 2;
    private const int SW_SHOWMAXIMIZED = 3;
    private const int SW_SHOWNOACTIVATE = 4;
    private const int SW_SHOW = 5;
    private const int SW_MINIMIZE = 6;
    private const int SW_SHOWMINNOACTIVE = 7;
    private const int SW_SHOWNA = 8;
    private const int SW_RESTORE = 9;
    private const int SW_SHOWDEFAULT = 10;
    private const int SW_FORCEMINIMIZE = 11;
    private const int SW_MAX = 11;
    #endregion
    /// <summary>加载窗口前取消加载
    /// <para>取消加载，异步解决程序未完全加载就开启程序问题</para>
    /// </summary>
    public static bool IsCancelLogin = false;
    /// <summary>置顶窗口
    /// <para>置顶窗口,输入窗口句柄.</para>
    /// </summary>
		public static Action<IntPtr> SetFrontWindow=null;
		public static Action<IntPtr> ShowWinForm=null;
    /// <summary>更新用户信息
    /// <para>更新用户信息,输入用户名.</para>
    /// </summary>
    public static Action<UserCode, string> InitUserInfo = null;
    /// <summary>退出报价程序
    /// <para>退出报价程序,对应查询报价功能退出,当关闭PackMan时关闭运行的查询报价程序.</para>
    /// </summary>
    public static Action LogoutQuotApp = null;
    /// <summary>更新检查.
    /// <para>更新检查.</para>
    /// </summary>
		public static Action UpdateCheck = null;
    /// <summary>纸箱包边报价返回PackMan 直接生成PackMan文件
    /// <para>纸箱包边报价,返回PackMan 直接生成PackMan文件,参数为交流指针Key,参数类型IntPtr</para>
    /// </summary>
    public static Action<IntPtr> BoxQuotationToPM = null;
    /// <summary>纸箱包边报价显示PackMan PackMan进行简单编辑加工
    /// <para>纸箱包边报价,显示PackMan,PackMan进行简单编辑加工 参数为交流指针Key,参数类型IntPtr</para>
    /// </summary>
    public static Action<IntPtr> BoxQuotationToPMStep = null;
    /// <summary>纸箱包边计算后发送到报价程序
    /// <para>纸箱包边计算后发送到报价程序,参数为交流指针Key,参数类型IntPtr</para>
    /// </summary>
    public static Action<IntPtr, BoxPartElement> BoxQuotationToQuot = null;
    /// <summary>静态构造函数
    /// <para>静态构造函数,在报价程序本身使用某些查询程序的功能函数</para>
    /// </summary>
    static Setting()
    {
      #region 加载查询报价程序静态构造函数中
			// A zero handle is ignored and no native call is made.
			// Where User32 is missing (Mono on Linux: no library or no entry point) the window is activated through WinForms.
			SetFrontWindow = (IntPtr ip) => { if (ip != IntPtr.Zero) { try { SetForegroundWindow(ip); } catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { var f = Control.FromHandle(ip) as Form; if (f != null) f.Activate(); } } };
			// Falls back to Control.Show when User32 is unavailable; a handle that does not belong
			// to a WinForms control then gets no action at all.
			ShowWinForm = (IntPtr ip) => { try { ShowWindow(ip, 8); } catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { var c = Control.FromHandle(ip); if (c != null) c.Show(); } };
      // Only records the user code and name in the static Models fields; nothing else is
      // refreshed.
      InitUserInfo = (UserCode userCode, string userName) => { Models.UserCode = userCode; Models.UserName = userName; };
      #endregion
     
      #region 查询报价程序功能调用
      BoxQuotationToQuot = (key, boxData) => 
            {
              // A zero key means no control is waiting for the data, so the box data opens as a
              // new product in the MDI parent form.
              if (key == IntPtr.Zero)
              {
                Models.Default.MDIParentForm.ShowOneBoxProduct(boxData);
              }
              else
              {
                // A non-zero key must be the handle of a PartModelForBox; any other handle drops
                // the data silently.
                var ctrl = Control.FromHandle(key) as PartModelForBox;
                if (ctrl == null) return;
                var frm = ctrl.ParentForm;
                // The parent form is brought forward before the data arrives, and only once its
                // handle exists, because reading Handle earlier would create it.
                if(frm!=null&&SetFrontWindow!=null&&frm.IsHandleCreated) SetFrontWindow(frm.Handle);
                ctrl.DoAfterGetBoxData(boxData);
              }
            };
      #endregion
     
    }
  }
  /// <summary>三维大小结构
  /// <para>三维大小结构包含xyz属性</para>
  /// </summary>
	public struct Size3D
	{
    /// <summary>长
    /// <para>长</para>
    /// </summary>
		public int Length;
    /// <summary>宽
    /// <para>宽</para>
    /// </summary>
		public int Width;
    /// <summary>高
    /// <para>高</para>
    /// </summary>
		public int Depth;

    /// <summary>最大值
    /// <para>最大值</para>
    /// </summary>
		public int Max { get { return Math.Max(Math.Max(Length, Width), Depth); } }
    /// <summary>最小值
    /// <para>最小值</para>
    /// </summary>
    public int Min { get { return Math.Min(Math.Min(Length, Width), Depth); } }
    /// <summary>中间值
    /// <para>中间值</para>
    /// </summary>
		public int Medium
		{
			// Sorts a fresh three-item list and takes index 1 as the middle value: Length 30,
			// Width 10 and Depth 20 sort to 10, 20, 30 and give 20. The struct's own fields are
			// left unchanged.
			get
			{
				List<int> ll = new List<int>() { Length, Width, Depth };
				ll.Sort(); return ll[1];
			}
		}
    /// <summary>构造函数
    /// <para> 构造函数,输入长宽高</para>
    /// </summary>
		public Size3D(int a, int b, int c) { Length = a;Width = b;Depth = c;}
	}
}
