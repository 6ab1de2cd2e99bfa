/*
 * Base class for the table entities. Assigning a DataTable to MetaDataTable copies its first row
 * only into the subclass's public instance properties that have a setter and whose names match
 * columns, ignoring case. The same assignment sets IsEmpty from whether any row arrived.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体基类: 赋值MetaDataTable时按列名(不分大小写)以首行数据填充实体的属性
    /// </summary>
    public abstract class EntityBase
    {
        private DataTable metaDataTable;
        private bool isEmpty = true;

        /// <summary>
        /// 读出的数据表;赋值时设置IsEmpty,有数据则以第一行填充属性,DBNull的列保持默认值
        /// </summary>
        public DataTable MetaDataTable
        {
            get { return metaDataTable; }
            set
            {
                metaDataTable = value;
                // A null or empty table marks the entity empty and leaves every property as it
                // was.
                isEmpty = value == null || value.Rows.Count == 0;
                if (isEmpty)
                    return;
                DataRow row = value.Rows[0];
                foreach (DataColumn col in value.Columns)
                {
                    PropertyInfo prop = GetType().GetProperty(col.ColumnName,
                        BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    // Skipping EntityBase's own members stops a column named, for example, isempty
                    // from overwriting IsEmpty.
                    if (prop == null || prop.DeclaringType == typeof(EntityBase) || !prop.CanWrite)
                        continue;
                    object v = row[col];
                    if (v == DBNull.Value)
                        continue;
                    // An int column value of 1 going into a bool property gives true. A value that
                    // ChangeType cannot convert throws out of this setter.
                    prop.SetValue(this, Convert.ChangeType(v, prop.PropertyType, CultureInfo.InvariantCulture), null);
                }
            }
        }

        /// <summary>
        /// 是否为空实体(新建或未读到记录时为true)
        /// </summary>
        public bool IsEmpty
        {
            get { return isEmpty; }
            set { isEmpty = value; }
        }
    }
}
