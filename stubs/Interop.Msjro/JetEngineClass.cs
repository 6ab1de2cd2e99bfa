// Stand-in for the Jet Replication Objects COM interop assembly (Interop.Msjro: JetEngine.CompactDatabase), which
// compacts a Jet (.mdb) database into a new file. Minedor.BusRule.commRul.CompactDatabase calls it with two connection
// strings naming the database file ("Data Source=<path>") and the file to write, then deletes the database and moves
// the new file in its place. Here the database file is the SQLite database: it is compacted for real, with SQLite's
// VACUUM INTO through Mono.Data.Sqlite. "Encrypt Database=True" is not honoured: SQLite here has no encryption.
using System;
using Mono.Data.Sqlite;

namespace Interop.Msjro
{
    /// <summary>
    /// 数据库引擎：压缩数据库
    /// </summary>
    public class JetEngineClass
    {
        /// <summary>
        /// 把SourceConnection所指的数据库文件压缩到Destconnection所指的新文件（新文件不能已存在）
        /// </summary>
        /// <param name="SourceConnection">源数据库的连接字符串，含"Data Source=文件路径"</param>
        /// <param name="Destconnection">目标数据库的连接字符串，含"Data Source=文件路径"</param>
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            string source = GetDataSource(SourceConnection);
            string dest = GetDataSource(Destconnection);
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + source + ";FailIfMissing=True"))
            {
                conn.Open();
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "VACUUM INTO @dest";
                    cmd.Parameters.AddWithValue("@dest", dest);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        // 取连接字符串中"Data Source="的值
        private static string GetDataSource(string connection)
        {
            foreach (string part in connection.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim();
            }
            throw new ArgumentException("连接字符串中没有Data Source: " + connection);
        }
    }
}
