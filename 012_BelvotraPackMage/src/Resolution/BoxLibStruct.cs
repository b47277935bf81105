/*
 * Holds one library box: its index codes, the NBox data, its resolved float values and a
 * thumbnail, and turns the box's main parameters and relations into DataTables keyed by the box
 * number. Because this is a struct, a default value has null lists and a null thumbnail, so Thumb
 * holds a bitmap only after Init or CopyNew. A plain assignment copies the list references rather
 * than the lists themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using Belvotra.PackMage.BoxEditor;
using Belvotra.PackMage.Resolution;
using static Belvotra.PackMage.Resolution.BuildFormatFile;

namespace Belvotra.PackMage.Resolution
{
    public struct BoxLibStruct
    {
        /// <summary>
        /// Gives the thumbnail a 1×1 placeholder bitmap and sets no other field.
        /// </summary>
        public void Init()
        {
            this._thumb = new Bitmap(1, 1);
        }
        /// <summary>
        /// 箱子的唯一标识，存储长宽高等简易信息
        /// </summary>

        public List<IndexCode> ReadDetail;
        private Bitmap _thumb;

        /// <summary>
        /// 箱子的数据类
        /// </summary>
        public NBox NBox;
        
        /// <summary>
        /// 箱子解析后的值相关信息
        /// </summary>
        public List<float> ResolutionValue;

        #region 相关操作
        /// <summary>
        /// Builds one row per parameter whose type is Main, each with the box number as ID and its
        /// value as text; the untyped columns hold strings.
        /// </summary>
        public DataTable GetMainParamDataTable(){
            DataTable dt = new DataTable();
            dt.TableName = "MainParam";
            dt.Columns.Add(new DataColumn("ID"));
            dt.Columns.Add(new DataColumn("Name"));
            dt.Columns.Add(new DataColumn("Value"));
            dt.Columns.Add(new DataColumn("Description"));

            var boxNo = this.NBox.BoxNo;
            var list = this.NBox.CurrentParamList.Where(t => t.ParamType == NParamType.Main);
            foreach (var nm in list)
            {
                var dr = dt.NewRow();
                var paramName = nm.ParamName;
                var value = nm.Value;
                var valueStr = value.ToString();
                var des = nm.Description;
                dr["ID"] = boxNo;
                dr["Name"] = paramName;
                dr["Description"] = des;
                dr["Value"] = valueStr;
                dt.Rows.Add(dr);
            }
            return dt;
        }
        public DataTable GetRelationDataTable()
        {
            DataTable dt = new DataTable();
            dt.TableName = "Relation";
            dt.Columns.Add(new DataColumn("ID"));
            dt.Columns.Add(new DataColumn("Condition"));
            dt.Columns.Add(new DataColumn("Result"));
            var boxNo = this.NBox.BoxNo;
            // Adds one row per relation, copying Condition and Result with the box number as ID
            // and no filtering.
            foreach (var re in this.NBox.Relation)
            {
                var nRow = dt.NewRow();
                var condition = re.Condition;
                var result = re.Result;
                nRow["ID"] = boxNo;
                nRow["Condition"] = condition;
                nRow["Result"] = result;
                dt.Rows.Add(nRow);
            }
            return dt;
        }
        #endregion

        #region too
        public Bitmap Thumb
        {
            get { return _thumb; }
            set { _thumb = value; }
        }

        /// <summary>
        /// 深度拷贝
        /// </summary>
        /// <returns></returns>
        public BoxLibStruct CopyNew()
        {
            // The copy starts with a fresh placeholder thumbnail rather than this one, a new
            // ReadDetail list holding the same IndexCode items, NBox's own CopyNew and a new float
            // list; a null ReadDetail or ResolutionValue makes it throw.
            var new_t = new BoxLibStruct();
            new_t.Init();
            new_t.ReadDetail = new List<IndexCode>();
            foreach (var code in this.ReadDetail)
                new_t.ReadDetail.Add(code);
            new_t.NBox = this.NBox.CopyNew();
            new_t.ResolutionValue = Enumerable.ToList(ResolutionValue);
            return new_t;
        }
        #endregion
    }
}
