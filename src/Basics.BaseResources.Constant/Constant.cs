namespace Brisalin.LANLEVO.PRD.Basics.BaseResources.Constant
{
    /// <summary>
    /// 有效状态，存为字符 '0' 或 '1'
    /// </summary>
    public enum ValueFlag
    {
        Invalid = 0,
        Valid = 1
    }

    /// <summary>
    /// 数据字典类型，成员名即 TP_MST_DataDictionary.DictionaryType 的值
    /// </summary>
    public enum DictionaryType
    {
        GMouldScrapReason
    }

    /// <summary>
    /// 服务结果状态
    /// </summary>
    public enum ServiceResultStatus
    {
        Success = 0,
        ParameterLack
    }
}
