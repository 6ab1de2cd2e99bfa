// Stands in for the outside data-access framework Websharp.Data (not in the repo): DatabaseType, DatabaseProperty,
// DataAccessFactory, QueryParameterCollection and the namespaces Minedor imports, with only the members Minedor calls.
using System;
using System.Collections.Generic;

namespace Websharp.Data
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>Access 版：这里以 SQLite 文件代替 Jet 数据库</summary>
        MSAccess,
        /// <summary>SQL Server</summary>
        SqlServer
    }

    /// <summary>
    /// 数据库属性
    /// </summary>
    public class DatabaseProperty
    {
        /// <summary>数据库类型</summary>
        public DatabaseType DatabaseType { get; set; }
        /// <summary>连接字符串</summary>
        public string ConnectionString { get; set; }
        /// <summary>用户名（连接字符串已含，这里不用）</summary>
        public string UserID { get; set; }
        /// <summary>密码（连接字符串已含，这里不用）</summary>
        public string Password { get; set; }
    }

    /// <summary>
    /// 数据访问对象的工厂
    /// </summary>
    public class DataAccessFactory
    {
        /// <summary>
        /// 按数据库属性创建一个数据访问对象
        /// </summary>
        public static DataAccess CreateDataAccess(DatabaseProperty property)
        {
            return new DataAccess(property);
        }
    }

    /// <summary>
    /// 查询参数集合：名称（如 "@Name"）和值。每次执行时复制到命令中，所以一个集合可用于多条命令。
    /// </summary>
    public class QueryParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// 添加一个参数
        /// </summary>
        public void Add(string name, object value)
        {
            Items.Add(new KeyValuePair<string, object>(name, value));
        }
    }
}

// 以下命名空间只被 using 引用，没有用到其中的类型
// A namespace exists in an assembly only through a type in it: one internal marker each, nothing else.
namespace Websharp.Data.Sql { internal static class NamespaceMarker { } }
namespace Websharp.Data.Oledb { internal static class NamespaceMarker { } }
namespace Websharp.Data.Adapter { internal static class NamespaceMarker { } }
