/*
 * Collects the fixed strings the pricing code uses as keys and labels: parameter names for the
 * product, part, sheet and other configuration tables, process codes, item and unit labels for the
 * instruction sheet, and instruction command names. All members are const, so their values are
 * built into each caller at compile time, and callers in other assemblies keep an old value until
 * they are rebuilt. The last five classes and their members are internal and visible only inside
 * this assembly.
 */
namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// 产品配置表中的参数名
    /// </summary>
    public class StrPdtParams
    {
        /// <summary>
        /// Each value here equals its identifier, so the text looked up is exactly the identifier
        /// shown.
        /// </summary>
        public const string 产品数量 = "产品数量";
        public const string 产品开本 = "产品开本";
        public const string 产品P数 = "产品P数";
        public const string 内文P数 = "内文P数";
        public const string 冲孔孔数 = "冲孔孔数";
        public const string 单件产品数 = "单件产品数";
        public const string 鸡眼数量 = "鸡眼数量";
        public const string 内文克重 = "内文克重";
        public const string 书芯厚度 = "书芯厚度";
        public const string 冲孔孔径 = "冲孔孔径";
        public const string 成型孔径 = "成型孔径";
        public const string 鸡眼类型 = "鸡眼类型";
        public const string 纸袋类型 = "纸袋类型";
        public const string 彩盒尺寸 = "彩盒尺寸";
        public const string 开窗尺寸 = "开窗尺寸";
        public const string 纸袋尺寸 = "纸袋尺寸";
        public const string 牛皮纸尺寸 = "牛皮纸尺寸";
        public const string 纸箱尺寸 = "纸箱尺寸";
        public const string 胶片类型 = "胶片类型";
        public const string 彩盒材质 = "彩盒材质";
        public const string 彩盒类型 = "彩盒类型";
        public const string 手袋成型 = "手袋成型";
        public const string 堆板打带 = "堆板打带";
        public const string 纸箱包装 = "纸箱包装";
        public const string 牛皮纸包装 = "牛皮纸包装";
        /// <summary>
        /// Shares its identifier with StrPcsName.精装书刊成型, but this is the parameter name while that
        /// one is the process code gp09. 手袋成型 is paired with gp12 in the same way.
        /// </summary>
        public const string 精装书刊成型 = "精装书刊成型";
        public const string 部件明细 = "部件明细";
        public const string XX = "";
    }
    /// <summary>
    /// 部件配置表中的参数名
    /// </summary>
    public class StrPartParams
    {
        /// <summary>
        /// As in StrPdtParams, values equal their identifiers, with one exception in this class.
        /// </summary>
        public const string 部件数量 = "部件数量";
        public const string 部件展开尺寸 = "部件展开尺寸";
        public const string 拉页数量 = "拉页数量";
        public const string 正面印色 = "正面印色";
        public const string 背面印色 = "背面印色";
        public const string 模压版数 = "模压版数";
        public const string 单张折数 = "单张折数";
        public const string 纸张克重 = "纸张克重";
        /// <summary>
        /// The value is shorter than the identifier, so lookups use the text 贴边长度.
        /// </summary>
        public const string 彩盒贴边长度 = "贴边长度";
        public const string 彩盒展开面积 = "彩盒展开面积";
        public const string 加工面积 = "加工面积";
        public const string 部件纸类 = "部件纸类";
        public const string 部件类型 = "部件类型";
        public const string 折页方式 = "折页方式";
        public const string 整版双面 = "整版双面";
        public const string 自来纸 = "自来纸";
        public const string 不计印版费 = "不计印版费";
        public const string 印刷损耗独算 = "印刷损耗独算";
        public const string 基础色允许自翻 = "基础色允许自翻";
        public const string 印刷调价因素 = "印刷调价因素";
        public const string 材料参数 = "材料参数";
        public const string XX = "";
    }
    /// <summary>
    /// 印张配置表中的参数名
    /// </summary>
    public class StrSheetParams
    {
        /// <summary>
        /// The A版 and B版 members repeat 开度, 自翻, P数 and 拆贴P数 once for each of the two prefixes.
        /// </summary>
        public const string 印刷工序 = "印刷工序";
        public const string 普色数 = "普色数";
        public const string 专色数 = "专色数";
        public const string 车头数量 = "车头数量";
        public const string 印张排数= "印张排数";
        public const string 印张开度 = "印张开度";
        public const string 自翻版 = "自翻版";
        public const string 印张P数 = "印张P数";
        public const string 拆贴P数 = "拆贴P数";
        public const string 大小版 = "大小版";
        public const string A版开度 = "A版开度";
        public const string B版开度 = "B版开度";
        public const string A版自翻 = "A版自翻";
        public const string B版自翻 = "B版自翻";
        public const string A版P数 = "A版P数";
        public const string B版P数 = "B版P数";
        public const string A版拆贴P数 = "A版拆贴P数";
        public const string B版拆贴P数 = "B版拆贴P数";
        public const string XX = "";
    }
    /// <summary>
    /// 其他配置表中的参数名
    /// </summary>
    public class StrOtherParams
    {
        public const string 特种纸类 = "特种纸类";
        public const string 纸张特殊克重 = "纸张特殊克重";
        public const string 手数 = "手数";
        public const string 孔数 = "孔数";
        public const string 孔径 = "孔径";
        public const string 印色自翻 = "印色自翻";
        public const string 其他自翻 = "其他自翻";
        public const string 自动拼版 = "自动拼版";
        public const string 辅料调整参数 = "辅料调整参数";
        public const string 辅料调整值 = "辅料调整值";
        public const string 计价辅料 = "计价辅料";
        public const string 多倍辅料 = "多倍辅料";
        public const string 贴窗展开面积 = "贴窗展开面积";
        public const string 贴窗总面积 = "贴窗总面积";
        public const string 工序难度系数 = "工序难度系数";
        public const string 彩盒成型粘盒 = "彩盒成型粘盒";
        public const string 彩盒粘盒方式 = "彩盒粘盒方式";
        public const string 彩盒成型钉箱 = "彩盒成型钉箱";
        public const string 彩盒特殊工艺 = "彩盒特殊工艺";
        public const string 贴双面胶方式 = "贴双面胶方式";
        public const string 双面胶长度 = "双面胶长度";
        /// <summary>
        /// Same identifier as StrPcsName.贴窗, whose value is the code gs1502, so the two constants
        /// are not interchangeable.
        /// </summary>
        public const string 贴窗 = "贴窗";
        public const string XX = "";
    }

    /// <summary>
    /// 算价过程中使用的工序名称
    /// </summary>
    class StrPcsName
    {
        /// <summary>
        /// Parent codes are gp plus two digits. Each child code is gs plus its parent's two digits
        /// and a two-digit index. By this pattern 裱坑 gs0501 and 对裱 gs0502 sit under 裱纸 gp05, and
        /// 印刷子类 gs0101 sits under 印刷父类 gp01.
        /// </summary>
        internal const string 印刷父类 = "gp01";
        internal const string 表面处理_整版 = "gp02";
        internal const string 表面处理局部_按印张 = "gp03";
        internal const string 表面处理局部_按部件 = "gp04";
        internal const string 裱纸 = "gp05";
        internal const string 模压 = "gp06";
        internal const string 冲孔 = "gp07";
        internal const string 书刊成型 = "gp08";
        internal const string 精装书刊成型 = "gp09";
        internal const string 其它书刊成型 = "gp10";
        internal const string 便签本pad头 = "gp11";
        internal const string 手袋成型 = "gp12";
        internal const string 产品加工 = "gp13";
        internal const string 印张加工_其它 = "gp14";
        internal const string 包装盒加工 = "gp15";
        /// <summary>
        /// By the same pattern, gp99 is the parent of the three gs99 codes: 打鸡眼, 折页 and 单张折页.
        /// </summary>
        internal const string 零散工序 = "gp99";

        internal const string 印刷子类 = "gs0101";
        internal const string 裱坑 = "gs0501";
        internal const string 对裱 = "gs0502";
        internal const string 骑马订 = "gs0801";
        internal const string 车中线 = "gs0802";
        internal const string 无线胶装 = "gs0803";
        internal const string 锁线胶装 = "gs0804";
        internal const string 平订 = "gs0805";
        internal const string 软壳精装 = "gs0901";
        internal const string 硬壳精装 = "gs0902";
        internal const string 盒型模切 = "gs1501";
        internal const string 贴窗 = "gs1502";
        internal const string 贴双面胶 = "gs1503";
        internal const string 粘盒 = "gs1504";
        internal const string 打鸡眼 = "gs9901";
        internal const string 折页 = "gs9902";
        internal const string 单张折页 = "gs9903";
    }
    /// <summary>
    /// 指令书中使用的原料Item
    /// </summary>
    class StrExpressItem
    {
        /// <summary>
        /// Most values equal the identifier, but 指定面积 is stored as 面积.
        /// </summary>
        internal const string  单价 = "单价";
        internal const string  数量 = "数量";
        internal const string  指定面积 = "面积";
        internal const string  单位面积重量 = "单位面积重量";
        internal const string  指定长度 = "指定长度";
        internal const string  单位长度重量 = "单位长度重量";
        internal const string  指定用量 = "指定用量";
        internal const string  其它 = "其它";
    }

    /// <summary>
    /// 指令书中使用的单位item
    /// </summary>
    class StrUnitItem
    {

        /// <summary>
        /// Area units use the single ㎡ character, and square centimetres are written c㎡, so text
        /// built with m2 or cm² will not equal these.
        /// </summary>
        internal const string  元每千克 = "元/kg";
        internal const string  元每克 = "元/g";
        internal const string  元每平米 = "元/㎡";
        internal const string  元每平方厘米 = "元/c㎡";
        internal const string  元每米 = "元/m";
        internal const string  元每厘米 = "元/cm";
        internal const string  元每个 = "元/个";
        internal const string 无 = "--";

        /// <summary>
        /// Weight units per area or per length, in g or kg, alongside the price-per-unit labels
        /// above.
        /// </summary>
        internal const string  克每平米 = "g/㎡";
        internal const string  克每平方厘米 = "g/c㎡";
        internal const string  克每米 = "g/m";
        internal const string  克每厘米 = "g/cm";
        internal const string  千克每平米 = "kg/㎡";
        internal const string  千克每平方厘米 = "kg/c㎡";
        internal const string  千克每米 = "kg/m";
        internal const string  千克每厘米 = "kg/cm";

    }

    /// <summary>
    /// 指令书指令
    /// </summary>
    class StrInstruction
    {
        /// <summary>
        /// Identifiers are Chinese but values are English command names, so code matching a command
        /// must use the value, e.g. 基本参数 is SetBasicInfo.
        /// </summary>
        internal const string  演示账套报价="DemoQuotation";
        internal const string  创建新账套="CreateNewAccount";
        internal const string  公司资料="FillCompanyInfo";
        internal const string  基本参数  = "SetBasicInfo";
        internal const string  常用尺寸="SetBasicNormalSize";
        internal const string  纸张品牌="SetPaperBrand";
        internal const string  纸张种类 = "SetPaperType";
        internal const string  纸张数据="FillPaperData";
        internal const string  辅料种类  = "SetAccessoryType";
        internal const string  辅料数据="FillAccessoryData";
        internal const string  工序命名="RenameProcess";
        internal const string  印刷损耗  = "SetPrintLoss";
        internal const string  工序计价  = "SetProcessModel";
        internal const string  部件模版 = "SetPartModel";
        internal const string  产品模版 = "SetProductModel";
        internal const string  报价测试 = "TestQuotation";
        internal const string  授权业务员 = "ShareAccount";
        internal const string  客户资料 = "FillCustomerData";
        internal const string  None = "";

    }


}
