/*
 * Defines a pricing-factor value type that carries a name, letter code, mode, optional unit and
 * optional grade or string item lists, along with a static table of predefined factors keyed by
 * name. The table is built the first time DefaultFactors is read and is reused after that.
 * Converting a RefFactor to string yields its name. Converting a string back looks that name up in
 * the table, so only names registered there convert.
 */
using System;
using System.Collections.Generic;
 

namespace Belvotra.Quotation.Modle
{
    public struct RefFactor
    {
      

        public string Name;
        public string Letter;
        public FactorMode Mode;
        public string Unit;

        public List<Int32> GradeItems;
        public List<String> StringItems;

        //检索到的字符表
       private static Dictionary<string, RefFactor> _defaultFactors; 
        
        public enum FactorMode { Grade, Case, Size ,Case_Group, Input}

        /// <summary>
        /// 相关因素构造函数
        /// </summary>
        /// <param name="name">因素名</param>
        /// <param name="mode">因素模式</param>
        /// <param name="letter">因素代号</param>
        /// <param name="gradeItems">相关因素的分段项目</param>
        /// <param name="strItems">相关因素项目（名称）</param>
        RefFactor(string name, FactorMode mode,  string letter, string unit ="", List<Int32> gradeItems =null,List<string> strItems=null)
        {
            // Declared without an access modifier, this constructor is private to the struct, so
            // code elsewhere gets named factors only through the string conversion.
            this.Name = name;
            this.Letter = letter;
            this.Mode = mode;
            this.Unit = unit;
            this.GradeItems = gradeItems;
            this.StringItems = strItems;
        }

        public override string ToString()
        {
            return this.Name;
        }

        public string ToStringEx()
        {
             // The letter is appended straight after the name with no separator, e.g. Name "孔数"
             // and Letter "R" give "孔数R".
             return this.Name+this.Letter;
        }

        //返回带有单位等信息的相关因素字符串
        public string GetDescription()
        {
            // The unit part appears only for a non-blank unit; "纸张克重" with "L" and "g" gives
            // "纸张克重L[单位:g]", while a factor with unit "" gets nothing appended.
            return this.Name + this.Letter + (string.IsNullOrWhiteSpace(this.Unit) ? "" : "[单位:" + this.Unit + "]");
        }

        // 隐式转换的默认实现
        public static implicit operator string(RefFactor pf)
        {
            return pf.ToString();
        }

        public static implicit operator RefFactor(string s)
        {
            // The lookup uses the exact name as key. An unknown name throws ArgumentException, and
            // a null string makes the Dictionary lookup throw.
            if (!DefaultFactors.ContainsKey(s)) throw new ArgumentException("找不到该相关因素的配置信息：" + s);
            return DefaultFactors[s];
        }

        //定价因素表
        private static Dictionary<string, RefFactor> DefaultFactors {
            get {
                // The table is filled only when the field is still null; every later read returns
                // the same dictionary.
                if (_defaultFactors == null)
                {
                    _defaultFactors = new Dictionary<string, RefFactor>();
                    // Each helper fixes the mode, and only addGrade passes a unit. None of them
                    // pass item lists, so GradeItems and StringItems stay null in every table
                    // entry. Dictionary.Add throws on a repeated name, so names must be unique.
                    Action<string, string, string> addGrade = (l, n, u) => _defaultFactors.Add(n, new RefFactor(n, FactorMode.Grade, l, u, null, null));
                    Action<string, string>         addCase = (l, n) => _defaultFactors.Add(n, new RefFactor(n, FactorMode.Case, l, ""));
                    Action<string, string>         addCaseGroup = (l, n) => _defaultFactors.Add(n, new RefFactor(n, FactorMode.Case_Group, l, ""));
                    Action<string, string>         addSize = (l, n) => _defaultFactors.Add(n, new RefFactor(n, FactorMode.Size, l, ""));

                    //数值型
                    addGrade("K", "车头数量", "");
                    addGrade("S", "产品数量", "");
                    addGrade("T", "部件数量", "");
                    addGrade("L", "纸张克重", "g");
                    addGrade("M", "手数", "手");
                    addGrade("N", "书芯厚度", "mm");
                    addGrade("P", "产品P数", "P");
                    addGrade("Q", "印张P数", "P");
                    addGrade("U", "拆贴P数", "P");
                    addGrade("R", "孔数", "个");
                    addGrade("W", "彩盒展开面积", "c㎡");
                    addGrade("X", "贴边长度", "mm");
                    addGrade("Y", "贴窗展开面积", "c㎡");
                    addGrade("AA", "贴窗总面积", "c㎡");

                    //尺寸型
                    addSize("A", "彩盒尺寸");
                    addSize("B", "纸袋尺寸");
                    addSize("C", "开窗尺寸");
                    addSize("D", "印张开度");
                    addSize("E", "产品开本");

                    //名称型
                    addCase("J", "彩盒类型");
                    addCase("F", "纸袋类型");
                    addCase("G", "胶片类型");
                    addCase("H", "彩盒材质");
                    addCase("V", "彩盒粘盒方式");

                    //名称分类型
                    addCaseGroup("I", "部件类型");

                }
                return _defaultFactors;
            }
        }

    }
}
