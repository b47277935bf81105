using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.MultiLanguage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Design
{
    public class SurfaceDefining : System.Windows.Forms.Form
    {
        private Label lblType;
        private RadioButton rbtnM;
        private RadioButton rbtnS;
        private RadioButton rbtnH;
        private Label lblName;
        private DescribeTextBox txtName;
        private Button btnBase;
        private Button btnContain;
        private Button btnCover;
        private Button btnFoldLine;
        private TextBox txtBase;
        private TextBox txtContain;
        private TextBox txtCover;
        private TextBox txtFoldLine;
        private Button btnAddContain;
        private Button btnAddCover;
        private Label lblAngle;
        private DescribeTextBox txtAngle;
        private Label lblAngleEquation;
        private TextBox txtAngleEquation;
        private Button btnOK;
        private Button btnCancel;
        private Button btnBlank;

        private System.ComponentModel.IContainer components = null;

        #region Action/Func
        /// <summary>
        /// 确定键事件
        /// </summary>
        public static Func<SurfaceDefine, bool> OKbtn;

        /// <summary>
        /// 取消键事件
        /// </summary>
        public static Action Cancelbtn;

        /// <summary>
        /// 选择面事件
        /// </summary>
        public static Func<bool> SelectBase;

        /// <summary>
        /// 选择线事件
        /// </summary>
        public static Action<List<int>> SelectContain;

        /// <summary>
        /// 选择折线事件
        /// </summary>
        public static Action<string> SelcetFoldLine;

        /// <summary>
        /// 显示StatutBar状态栏
        /// </summary>
        public static Action<string> StatusBarVisible;

        /// <summary>
        /// 折叠StatutBar状态栏
        /// </summary>
        public static Action StatusBarCollapsed;

        /// <summary>
        /// 本地获取盒型面定义字典，供设置面名称时判断是否有重名面
        /// </summary>
        public static Func<Dictionary<string, SurfaceDefine>> GetSurfacelist;
        #endregion

        #region 多语言提示信息
        /// <summary>
        /// 使用提示：定义第一个主体面，只需选择 组成面的线条
        /// </summary>
        Field msgSelete1 = "定义第一个主体面，只需选择 组成面的线条";

        /// <summary>
        /// 格式错误提示：
        /// 输入格式：“初始状态角度(通常为“0”)|第一步折叠角度|……|第N步折叠角度”（不包括引号），如：“0|0|90”
        /// </summary>
        Field msgFormat = "输入格式：“初始状态角度(通常为“0”)|第一步折叠角度|……|第N步折叠角度”（不包括引号），如：“0|0|90”";

        /// <summary>
        /// 状态栏提示：主体面，指盖在外面能被看到的面
        /// </summary>
        Field msgMain = "主体面，指盖在外面能被看到的面";

        /// <summary>
        /// 状态栏提示：副面，指插舌贴边等被盖在里面的面
        /// </summary>
        Field msgSide = "副面，指插舌贴边等被盖在里面的面";

        /// <summary>
        /// 状态栏提示：镂空，指面上透明或镂空或覆膜的地方
        /// </summary>
        Field msgHollow = "镂空，指面上透明或镂空或覆膜的地方";

        /// <summary>
        /// 选择提示：缺少面类型/组成面的线条
        /// </summary>
        Field msgSelete2 = "缺少面类型/组成面的线条";

        /// <summary>
        /// 格式错误提示
        /// 输入格式：“第N步|函数”（不包括引号），如：“1|3*x”。第“0”步代表默认函数，即“0|x”，可修改。
        /// </summary>
        Field msgFormat2 = "输入格式：“第N步|函数”（不包括引号），如：“1|3*x”。第“0”步代表默认函数，即“0|x”，可修改。";

        /// <summary>
        /// 选择提示：缺少组成镂空面的线条
        /// </summary>
        Field msgSelete3 = "缺少组成镂空面的线条";

        /// <summary>
        /// 格式错误提示：输入格式不正确或内容有误！
        /// </summary>
        Field msgError = "输入格式不正确或内容有误！";
        #endregion
        /// <summary>
        /// 是否因选择操作而暂时隐藏窗体
        /// </summary>
        bool IsGoOut = false;

        /// <summary>
        /// 是否修改状态
        /// </summary>
        public bool IsModify = false;

        /// <summary>
        /// 明细ID
        /// </summary>
        public string _ModifyID = "";

        /// <summary>
        /// 是否点击了继续添加加按钮
        /// </summary>
        public bool IsAddCo = false;

        /// <summary>
        /// 当前新添加的是覆盖区域
        /// </summary>
        public bool IsCover = false;

        /// <summary>
        /// M面面积最大索引
        /// </summary>
        public int MinfaceID = -1;

        public string ModifyID
        {
            get { return _ModifyID; }
            set
            {
                _ModifyID = value;
                if (string.IsNullOrEmpty(_ModifyID)) return;
                switch (_ModifyID[0])
                {
                    case 'M': rbtnM.Checked = true; break;
                    case 'S': rbtnS.Checked = true; break;
                    case 'H': rbtnH.Checked = true; break;
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SurfaceDefining()
        {
            InitializeComponent();

            Load += (a, b) =>
            {
                var cts = new List<object> {
                    btnBase,
                    btnContain,
                    btnCover,
                    btnFoldLine,

                    btnAddContain,
                    btnAddCover,

                    btnOK,
                    btnCancel,
                
                    
                    rbtnM,
                    rbtnS,
                    rbtnH,
                    lblName,
                    lblType,
                    lblAngle,
                    lblAngleEquation,
                    this,
                    btnBlank
                };
                ExMulLanguage.ExGenerateLangConfig(this, cts, 461, 8, null, null);
                ExMulLanguage.ExFillLang(this, cts);
            };

            this.Activated += new System.EventHandler(this.SurfaceDefining_Activated);
            txtAngle.GotFocus += new System.EventHandler(txtAngle_GotFocus);
            txtAngle.LostFocus += new System.EventHandler(txtAngle_LostFocus);
            txtAngleEquation.GotFocus += new System.EventHandler(txtAngleEquation_GotFocus);
            txtAngleEquation.LostFocus += new System.EventHandler(txtAngleEquation_LostFocus);
            rbtnM.Click += new EventHandler(rbtnM_Click);
            rbtnS.Click += new EventHandler(rbtnS_Click);
            rbtnH.Click += new EventHandler(rbtnH_Click);
            rbtnM.LostFocus += new EventHandler(rbtnMSH_LostFocus);
            rbtnS.LostFocus += new EventHandler(rbtnMSH_LostFocus);
            rbtnH.LostFocus += new EventHandler(rbtnMSH_LostFocus);
            rbtnH.CheckedChanged += new EventHandler(rbtnH_CheckedChanged);
            this.FormClosing += new FormClosingEventHandler(SurfaceDefining_FormClosing);
            txtContain.TextChanged += (c, d) => MinfaceID = -1;
            txtCover.TextChanged += (c, d) => MinfaceID = -1;
        }

        void rbtnM_Click(object sender, EventArgs e)
        {
            if (StatusBarVisible != null) StatusBarVisible(msgMain);
            TxtNameDescribe();
        }
        void rbtnS_Click(object sender, EventArgs e)
        {
            if (StatusBarVisible != null) StatusBarVisible(msgSide);
            TxtNameDescribe();
        }

        void rbtnH_Click(object sender, EventArgs e)
        {
            if (StatusBarVisible != null) StatusBarVisible(msgHollow);
            TxtNameDescribe();
        }

        void rbtnMSH_LostFocus(object sender, EventArgs e)
        {
            if (StatusBarCollapsed != null) StatusBarCollapsed();
        }
        
        void rbtnH_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnH.Checked)
            {
                btnBase.Enabled = false;
                txtBase.Enabled = false;
                btnFoldLine.Enabled = false;
                txtFoldLine.Enabled = false;
                txtAngle.Enabled = false;
                txtAngleEquation.Enabled = false;
            }
            else
            {
                btnBase.Enabled = true;
                txtBase.Enabled = true;
                btnFoldLine.Enabled = true;
                txtFoldLine.Enabled = true;
                txtAngle.Enabled = true;
            }
        }

        
        /// <summary>
        /// 获取无重复盒型面的名称
        /// </summary>
        void TxtNameDescribe()
        {
            if (IsModify) return;
            Dictionary<string, SurfaceDefine> dic = new Dictionary<string, SurfaceDefine>();
            if (GetSurfacelist != null) dic = GetSurfacelist();
            Func<string, string> fineName = null;
            fineName = (s) =>
                {
                    var t = dic.Where(a => a.Value.Name == s);
                    if (t.Count() > 0) return fineName(s + "S");
                    else return s;
                };
            txtName.Text = fineName(IdCreator());
            
        }

        void TxtNameDescribe(string id)
        {
            if (IsModify) return;
            Dictionary<string, SurfaceDefine> dic = new Dictionary<string, SurfaceDefine>();
            if (GetSurfacelist != null) dic = GetSurfacelist();
            Func<string, string> fineName = null;
            fineName = (s) =>
            {
                var t = dic.Where(a => a.Value.Name == s);
                if (t.Count() > 0) return fineName(s + "S");
                else return s;
            };
            txtName.Text = fineName(id);
        }

        /// <summary>
        /// ID生成器
        /// </summary>
        /// <returns></returns>
        string IdCreator()
        {
            Dictionary<string, SurfaceDefine> dic = new Dictionary<string, SurfaceDefine>();
            if (GetSurfacelist != null) dic = GetSurfacelist();
            Func<string, string> t = (na) =>
                {
                    int i = na == "M" ? 0 : 1;
                    string id;
                    while (true)
                    {
                        id = StaticClasses.Add(na, i.ToString());
                        if (!dic.ContainsKey(id))
                        {
                            return id;
                        }
                        i++;
                    }
                };
            if (rbtnS.Checked) return t("S");
            else if (rbtnH.Checked) return t("H");
            else return t("M");
        }

        /// <summary>
        /// 当窗体重新工作时，载入获取点击选择面事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SurfaceDefining_Activated(object sender, EventArgs e)
        {
            if (GetSurfacelist == null) return;
            if (!rbtnM.Checked && !rbtnS.Checked && !rbtnH.Checked)
                rbtnM.Checked = true;
            string mID = IdCreator();
            if ((mID.Equals("M0") && string.IsNullOrEmpty(_ModifyID)) || (_ModifyID.Equals("M0")))
            {
                rbtnM.Enabled = false;
                rbtnS.Enabled = false;
                rbtnH.Enabled = false;
                btnBase.Enabled = false;
                txtBase.Enabled = false;
                btnFoldLine.Enabled = false;
                txtFoldLine.Enabled = false;
                txtAngle.Enabled = false;
                txtAngleEquation.Enabled = false;
                if (StatusBarVisible != null) StatusBarVisible(msgSelete1);
            }
            TxtNameDescribe(mID);
        }

        void txtAngle_GotFocus(object sender, EventArgs e)
        {
            if (StatusBarVisible != null) StatusBarVisible(msgFormat);
        }

        void txtAngle_LostFocus(object sender, EventArgs e)
        {
            if (StatusBarCollapsed != null) StatusBarCollapsed();
        }

        void txtAngleEquation_GotFocus(object sender, EventArgs e)
        {
            if (StatusBarVisible != null) StatusBarVisible(msgFormat2);
        }

        void txtAngleEquation_LostFocus(object sender, EventArgs e)
        {
            if (StatusBarCollapsed != null) StatusBarCollapsed();
        }

        /// <summary>
        /// 点击OK按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (!rbtnM.Checked && !rbtnS.Checked && !rbtnH.Checked)
            {
                MessageBox.Show(msgSelete2);
            }
            else if (!MultiLanguage.Setting.IsAdmin && txtContain.Text == "")
            {
                MessageBox.Show(msgSelete2);
            }
            else
            {

                var angStr = "";
                if (!string.IsNullOrWhiteSpace(txtFoldLine.Text))
                    if (string.IsNullOrWhiteSpace(txtAngle.Text))
                    {
                        txtAngle.Text = "0|90";
                        angStr = "0|90";
                    }

                if (!string.IsNullOrWhiteSpace(txtAngle.Text))
                {
                    try
                    {
                        var strs = txtAngle.Text.Split('|');
                        var sb = new System.Text.StringBuilder();
                        foreach (var item in strs)
                        {
                            sb.Append(item.ToFloat());
                            sb.Append("|");
                        }

                        sb.Remove(sb.Length - 1, 1);
                        angStr = sb.ToString();
                    }
                    catch
                    {
                        MessageBox.Show(msgError);
                        return;
                    }

                }

                if (OKbtn != null)
                {
                    try
                    {
                        var id = "";
                        if (IsModify)
                        {
                            if (rbtnM.Checked)
                            {
                                if (_ModifyID[0] == 'M') id = _ModifyID;
                                else if (_ModifyID[0] == 'm') id = _ModifyID.ToUpper();
                                else id = IdCreator();
                            }
                            else if (rbtnS.Checked)
                            {
                                if (_ModifyID[0] == 'S') id = _ModifyID;
                                else if (_ModifyID[0] == 's') id = _ModifyID.ToUpper();
                                else id = IdCreator();
                            }
                            else if (rbtnH.Checked)
                            {
                                if (_ModifyID[0] == 'H') id = _ModifyID;
                                else if (_ModifyID[0] == 'h') id = _ModifyID.ToUpper();
                                else id = IdCreator();
                            }
                        }
                        else id = IdCreator();

                        var sts = txtContain.Text.Split(';');
                        List<List<int>> cons = new List<List<int>>();
                        List<List<int>> covs;
                        string[] spt;
                        for (int i = 0; i < sts.Length; i++)
                        {
                            if (string.IsNullOrEmpty(sts[i])) continue;
                            spt = sts[i].Split(',');
                            var cls = new List<int>();
                            for (int j = 0; j < spt.Length; j++)
                            {
                                if (!string.IsNullOrEmpty(spt[j])) cls.Add(Convert.ToInt32(spt[j]));
                            }
                            cons.Add(cls);
                        }
                        if (rbtnH.Checked)
                        {
                            if (cons.Count < 1)
                            {
                                MessageBox.Show(msgSelete3);
                                return;
                            }
                            if (OKbtn(new SurfaceDefine(id, string.IsNullOrWhiteSpace (txtName.Text)?id:txtName.Text, "", cons, null, null, "", "", MinfaceID)))
                            {
                                if (StatusBarCollapsed != null) StatusBarCollapsed();
                                this.Hide();
                                return;
                            }
                        }
                        sts = txtCover.Text.Split(';');
                        covs = new List<List<int>>();
                        for (int i = 0; i < sts.Length; i++)
                        {
                            if (string.IsNullOrEmpty(sts[i])) continue;
                            spt = sts[i].Split(',');
                            var cls = new List<int>();
                            for (int j = 0; j < spt.Length; j++)
                            {
                                if (!string.IsNullOrEmpty(spt[j])) cls.Add(Convert.ToInt32(spt[j]));
                            }
                            covs.Add(cls);
                        }
                        var strsF = txtFoldLine.Text.Split(';');
                        PointF[] lnF = new PointF[2];
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(strsF[0]))
                            {
                                lnF[0] = new PointF(strsF[0].ToFloat(), strsF[1].ToFloat());
                                lnF[1] = new PointF(strsF[2].ToFloat(), strsF[3].ToFloat());
                            }
                            else lnF = null;
                        }
                        catch
                        {
                            lnF = null;
                        }

                        if (id == "M0")
                        {
                            txtBase.Text = "";
                            lnF = null;
                            txtAngle.Text = "";
                            angStr = "";
                            txtAngleEquation.Text = "";
                        }
                        if (OKbtn(new SurfaceDefine(id, string.IsNullOrWhiteSpace(txtName.Text) ? id : txtName.Text, txtBase.Text, cons, covs, lnF, angStr, txtAngleEquation.Text, MinfaceID)))
                        {
                            if (StatusBarCollapsed != null) StatusBarCollapsed();
                            this.Hide();
                        }

                    }
                    catch
                    {
                        MessageBox.Show(msgError);
                    }
                }
            }
        }

        /// <summary>
        /// 点击Cancle按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (Cancelbtn != null) Cancelbtn();
            DialogResult = DialogResult.Cancel;
            if (StatusBarCollapsed != null) StatusBarCollapsed();
            this.Hide();
        }

        /// <summary>
        /// 点击基准面按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnBase_Click(object sender, EventArgs e)
        {
            if (SelectBase != null)
            {
                if (SelectBase())
                {
                    IsGoOut = true;
                    this.Hide();
                }
            }
        }

        void btnBlank_Click(object sender, EventArgs e)
        {
            txtBase.Text = "";
        }

        /// <summary>
        /// 点击轮廓区域按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnContain_Click(object sender, EventArgs e)
        {
            if (SelectContain != null)
            {
                IsAddCo = false;
                IsCover = false;
                List<int> int32 = new List<int>();
                string[] stringArray = this.txtContain.Text.Replace(" ", "").Replace(';', ',').Split(new char[] { ',' });
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(stringArray[i]))
                    {
                        try
                        {
                            int32.Add(Convert.ToInt32(stringArray[i]));
                        }
                        catch
                        {
                        }
                    }
                }
                SelectContain(int32);
                this.IsGoOut = true;
                this.Hide();
            }
        }

        void btnCover_Click(object sender, EventArgs e)
        {
            if (SelectContain != null)
            {
                IsAddCo = false;
                IsCover = true;
                List<int> int32 = new List<int>();
                string[] stringArray = this.txtCover.Text.Replace(" ", "").Replace(';', ',').Split(new char[] { ',' });
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(stringArray[i]))
                    {
                        try
                        {
                            int32.Add(Convert.ToInt32(stringArray[i]));
                        }
                        catch
                        {
                        }
                    }
                }
                SelectContain(int32);
                this.IsGoOut = true;
                this.Hide();
            }
        }

        /// <summary>
        /// 点击继续添加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnAddContain_Click(object sender, EventArgs e)
        {
            if (SelectContain != null)
            {
                IsAddCo = true;
                IsCover = false;
                SelectContain(new List<int>());
                IsGoOut = true;
                this.Hide();
            }
        }

        void btnAddCover_Click(object sender, EventArgs e)
        {
            if (SelectContain != null)
            {
                IsAddCo = true;
                IsCover = true;
                SelectContain(new List<int>());
                IsGoOut = true;
                this.Hide();
            }
        }

        /// <summary>
        /// 点击选择折线按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnFoldLine_Click(object sender, EventArgs e)
        {
            if (SelcetFoldLine != null)
            {
                SelcetFoldLine(txtBase.Text);
                IsGoOut = true;
                this.Hide();
            }
        }

        private void SurfaceDefining_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!IsGoOut)
                if (Cancelbtn != null)
                    Cancelbtn();
            DialogResult = DialogResult.Cancel;
            if (IsGoOut) IsGoOut = false;
            else if (StatusBarCollapsed != null) StatusBarCollapsed();
            e.Cancel = true;
            this.Hide();
        }

        #region 自定义方法
        /// <summary>
        /// 从视图传来修改，由控件初始化修改对象。
        /// </summary>
        /// <param name="ID">要修改盒型面ID</param>
        public void SubSurface(string ID)
        {
            IsModify = false;
            _ModifyID = "";
        }

        /// <summary>
        /// 窗体清除
        /// </summary>
        public void ClearForm()
        {
            rbtnM.Checked = true;
            rbtnS.Checked = false;
            rbtnH.Checked = false;
            txtName.Text = "";
            txtBase.Text = "";
            txtContain.Text = "";
            txtCover.Text = "";
            txtFoldLine.Text = "";
            txtAngle.Text = "";
            txtAngleEquation.Text = "";
            rbtnM.Enabled = true;
            rbtnS.Enabled = true;
            rbtnH.Enabled = true;
            btnBase.Enabled = true;
            txtBase.Enabled = true;
            btnFoldLine.Enabled = true;
            txtFoldLine.Enabled = true;
            txtAngle.Enabled = true;
        }

        /// <summary>
        /// 窗体新建
        /// </summary>
        public void NewForm()
        {
            ClearForm();
            _ModifyID = "";
            IsAddCo = false;
            IsCover = false;
            IsGoOut = false;
        }

        #region 写入控件中
        /// <summary>
        /// 写入覆盖面
        /// </summary>
        /// <param name="str">覆盖面ID</param>
        public void TxtCover(string str)
        {
            txtCover.Text = str;
        }

        /// <summary>
        /// 写入组成面
        /// </summary>
        /// <param name="str">组成面ID</param>
        public void TxtContain(string str)
        {
            txtContain.Text = str;
        }

        /// <summary>
        /// 写入折线
        /// </summary>
        /// <param name="str">两个点</param>
        public void TxtFoldLine(string str)
        {
            txtFoldLine.Text = str;
        }

        /// <summary>
        /// 写入底平面
        /// </summary>
        /// <param name="str">ID</param>
        public void TxtBase(string str)
        {
            txtBase.Text = str;
        }

        /// <summary>
        /// 写入面名称
        /// </summary>
        /// <param name="str"></param>
        public void TxtName(string str)
        {
            txtName.Text = str;
        }

        /// <summary>
        /// 写入折叠状态
        /// </summary>
        /// <param name="str">格式：初始状态角度|第1步折叠角度|第2步折叠角度|……|第N步折叠角度</param>
        public void TxtAngle(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                txtAngle.Text = "";
            }
            else
            {
                try
                {
                    var strs = str.Split('|');
                    var sb = new System.Text.StringBuilder();
                    foreach (var item in strs)
                    {
                        sb.Append(ExtendMethod.ExtendMethod.ToStringF(float.Parse(item), "0.000#"));
                        sb.Append("|");
                    }
                    sb.Remove(sb.Length - 1, 1);
                    txtAngle.Text = sb.ToString();
                }
                catch
                {
                    MessageBox.Show(msgError);
                    txtAngle.Text = "";
                }

            }
        }

        /// <summary>
        /// 写入折角函数
        /// </summary>
        /// <param name="str">格式：第N步|函数</param>
        public void TxtAngleEquation(string str)
        {
            txtAngleEquation.Text = str;
        }

        /// <summary>
        /// 追加覆盖面
        /// </summary>
        /// <param name="str">覆盖面ID</param>
        public void AddCover(string str)
        {
            txtCover.Text += str;
        }

        /// <summary>
        /// 追加组成面
        /// </summary>
        /// <param name="str">组成面ID</param>
        public void AddContain(string str)
        {
            txtContain.Text += str;
        }

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurfaceDefining));
            this.lblType = new System.Windows.Forms.Label();
            this.rbtnM = new System.Windows.Forms.RadioButton();
            this.rbtnS = new System.Windows.Forms.RadioButton();
            this.rbtnH = new System.Windows.Forms.RadioButton();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new Belvotra.PackMage.ControlLib.DescribeTextBox();
            this.btnBase = new System.Windows.Forms.Button();
            this.btnContain = new System.Windows.Forms.Button();
            this.btnCover = new System.Windows.Forms.Button();
            this.btnFoldLine = new System.Windows.Forms.Button();
            this.txtBase = new System.Windows.Forms.TextBox();
            this.txtContain = new System.Windows.Forms.TextBox();
            this.txtCover = new System.Windows.Forms.TextBox();
            this.txtFoldLine = new System.Windows.Forms.TextBox();
            this.btnAddContain = new System.Windows.Forms.Button();
            this.btnAddCover = new System.Windows.Forms.Button();
            this.lblAngle = new System.Windows.Forms.Label();
            this.txtAngle = new Belvotra.PackMage.ControlLib.DescribeTextBox();
            this.lblAngleEquation = new System.Windows.Forms.Label();
            this.txtAngleEquation = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBlank = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(24, 16);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(53, 12);
            this.lblType.TabIndex = 18;
            this.lblType.Text = "面类型：";
            // 
            // rbtnM
            // 
            this.rbtnM.AutoSize = true;
            this.rbtnM.Location = new System.Drawing.Point(108, 14);
            this.rbtnM.Name = "rbtnM";
            this.rbtnM.Size = new System.Drawing.Size(59, 16);
            this.rbtnM.TabIndex = 0;
            this.rbtnM.TabStop = true;
            this.rbtnM.Text = "主面 M";
            this.rbtnM.UseVisualStyleBackColor = true;
            this.rbtnM.Click += new System.EventHandler(this.rbtnM_Click);
            // 
            // rbtnS
            // 
            this.rbtnS.AutoSize = true;
            this.rbtnS.Location = new System.Drawing.Point(222, 14);
            this.rbtnS.Name = "rbtnS";
            this.rbtnS.Size = new System.Drawing.Size(59, 16);
            this.rbtnS.TabIndex = 1;
            this.rbtnS.TabStop = true;
            this.rbtnS.Text = "副面 S";
            this.rbtnS.UseVisualStyleBackColor = true;
            this.rbtnS.Click += new System.EventHandler(this.rbtnS_Click);
            // 
            // rbtnH
            // 
            this.rbtnH.AutoSize = true;
            this.rbtnH.Location = new System.Drawing.Point(336, 14);
            this.rbtnH.Name = "rbtnH";
            this.rbtnH.Size = new System.Drawing.Size(59, 16);
            this.rbtnH.TabIndex = 2;
            this.rbtnH.TabStop = true;
            this.rbtnH.Text = "镂空 H";
            this.rbtnH.UseVisualStyleBackColor = true;
            this.rbtnH.Click += new System.EventHandler(this.rbtnH_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(24, 42);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(53, 12);
            this.lblName.TabIndex = 19;
            this.lblName.Text = "面名称：";
            // 
            // txtName
            // 
            this.txtName.Describe = "";
            this.txtName.DescribeColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtName.Location = new System.Drawing.Point(108, 39);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(387, 21);
            this.txtName.TabIndex = 3;
            this.txtName.UserColor = System.Drawing.SystemColors.WindowText;
            // 
            // btnBase
            // 
            this.btnBase.Location = new System.Drawing.Point(12, 63);
            this.btnBase.Name = "btnBase";
            this.btnBase.Size = new System.Drawing.Size(75, 23);
            this.btnBase.TabIndex = 4;
            this.btnBase.Text = "基准面";
            this.btnBase.UseVisualStyleBackColor = true;
            this.btnBase.Click += new System.EventHandler(this.btnBase_Click);
            // 
            // btnContain
            // 
            this.btnContain.Location = new System.Drawing.Point(12, 90);
            this.btnContain.Name = "btnContain";
            this.btnContain.Size = new System.Drawing.Size(75, 23);
            this.btnContain.TabIndex = 5;
            this.btnContain.Text = "轮廓区域";
            this.btnContain.UseVisualStyleBackColor = true;
            this.btnContain.Click += new System.EventHandler(this.btnContain_Click);
            // 
            // btnCover
            // 
            this.btnCover.Location = new System.Drawing.Point(12, 117);
            this.btnCover.Name = "btnCover";
            this.btnCover.Size = new System.Drawing.Size(75, 23);
            this.btnCover.TabIndex = 6;
            this.btnCover.Text = "覆盖区域";
            this.btnCover.UseVisualStyleBackColor = true;
            this.btnCover.Click += new System.EventHandler(this.btnCover_Click);
            // 
            // btnFoldLine
            // 
            this.btnFoldLine.Location = new System.Drawing.Point(12, 144);
            this.btnFoldLine.Name = "btnFoldLine";
            this.btnFoldLine.Size = new System.Drawing.Size(75, 23);
            this.btnFoldLine.TabIndex = 7;
            this.btnFoldLine.Text = "折线";
            this.btnFoldLine.UseVisualStyleBackColor = true;
            this.btnFoldLine.Click += new System.EventHandler(this.btnFoldLine_Click);
            // 
            // txtBase
            // 
            this.txtBase.Location = new System.Drawing.Point(108, 65);
            this.txtBase.Name = "txtBase";
            this.txtBase.Size = new System.Drawing.Size(306, 21);
            this.txtBase.TabIndex = 12;
            // 
            // txtContain
            // 
            this.txtContain.Location = new System.Drawing.Point(108, 92);
            this.txtContain.Name = "txtContain";
            this.txtContain.Size = new System.Drawing.Size(306, 21);
            this.txtContain.TabIndex = 13;
            // 
            // txtCover
            // 
            this.txtCover.Location = new System.Drawing.Point(108, 119);
            this.txtCover.Name = "txtCover";
            this.txtCover.Size = new System.Drawing.Size(306, 21);
            this.txtCover.TabIndex = 15;
            // 
            // txtFoldLine
            // 
            this.txtFoldLine.Location = new System.Drawing.Point(108, 146);
            this.txtFoldLine.Name = "txtFoldLine";
            this.txtFoldLine.Size = new System.Drawing.Size(387, 21);
            this.txtFoldLine.TabIndex = 17;
            // 
            // btnAddContain
            // 
            this.btnAddContain.Location = new System.Drawing.Point(420, 90);
            this.btnAddContain.Name = "btnAddContain";
            this.btnAddContain.Size = new System.Drawing.Size(75, 23);
            this.btnAddContain.TabIndex = 14;
            this.btnAddContain.Text = "继续添加";
            this.btnAddContain.UseVisualStyleBackColor = true;
            this.btnAddContain.Click += new System.EventHandler(this.btnAddContain_Click);
            // 
            // btnAddCover
            // 
            this.btnAddCover.Location = new System.Drawing.Point(420, 117);
            this.btnAddCover.Name = "btnAddCover";
            this.btnAddCover.Size = new System.Drawing.Size(75, 23);
            this.btnAddCover.TabIndex = 16;
            this.btnAddCover.Text = "继续添加";
            this.btnAddCover.UseVisualStyleBackColor = true;
            this.btnAddCover.Click += new System.EventHandler(this.btnAddCover_Click);
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(24, 176);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(65, 12);
            this.lblAngle.TabIndex = 20;
            this.lblAngle.Text = "折叠过程：";
            // 
            // txtAngle
            // 
            this.txtAngle.Describe = "";
            this.txtAngle.DescribeColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtAngle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAngle.Location = new System.Drawing.Point(108, 173);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new System.Drawing.Size(387, 21);
            this.txtAngle.TabIndex = 8;
            this.txtAngle.UserColor = System.Drawing.SystemColors.WindowText;
            // 
            // lblAngleEquation
            // 
            this.lblAngleEquation.AutoSize = true;
            this.lblAngleEquation.Location = new System.Drawing.Point(24, 203);
            this.lblAngleEquation.Name = "lblAngleEquation";
            this.lblAngleEquation.Size = new System.Drawing.Size(65, 12);
            this.lblAngleEquation.TabIndex = 21;
            this.lblAngleEquation.Text = "折角函数：";
            // 
            // txtAngleEquation
            // 
            this.txtAngleEquation.Enabled = false;
            this.txtAngleEquation.Location = new System.Drawing.Point(108, 200);
            this.txtAngleEquation.Multiline = true;
            this.txtAngleEquation.Name = "txtAngleEquation";
            this.txtAngleEquation.Size = new System.Drawing.Size(387, 67);
            this.txtAngleEquation.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(325, 275);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(406, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // btnBlank
            // 
            this.btnBlank.Location = new System.Drawing.Point(420, 63);
            this.btnBlank.Name = "btnBlank";
            this.btnBlank.Size = new System.Drawing.Size(75, 23);
            this.btnBlank.TabIndex = 14;
            this.btnBlank.Text = "清除";
            this.btnBlank.UseVisualStyleBackColor = true;
            this.btnBlank.Click += new System.EventHandler(this.btnBlank_Click);
            // 
            // SurfaceDefining
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(507, 310);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblAngleEquation);
            this.Controls.Add(this.lblAngle);
            this.Controls.Add(this.btnAddCover);
            this.Controls.Add(this.btnBlank);
            this.Controls.Add(this.btnAddContain);
            this.Controls.Add(this.btnFoldLine);
            this.Controls.Add(this.btnCover);
            this.Controls.Add(this.btnContain);
            this.Controls.Add(this.btnBase);
            this.Controls.Add(this.txtAngleEquation);
            this.Controls.Add(this.txtAngle);
            this.Controls.Add(this.txtFoldLine);
            this.Controls.Add(this.txtCover);
            this.Controls.Add(this.txtContain);
            this.Controls.Add(this.txtBase);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.rbtnH);
            this.Controls.Add(this.rbtnS);
            this.Controls.Add(this.rbtnM);
            this.Controls.Add(this.lblType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurfaceDefining";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "盒型面定义";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
