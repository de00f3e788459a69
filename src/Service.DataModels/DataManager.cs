/*
 * Holds the connection string as one process-wide static value shared by every caller.
 */
namespace Brisalin.LANLEVO.PRD.Service.DataModels
{
    public static class DataManager
    {
        /// <summary>
        /// 数据库连接字符串，由宿主启动时设置
        /// </summary>
        public static string ConnectionString { get; set; }
    }
}
