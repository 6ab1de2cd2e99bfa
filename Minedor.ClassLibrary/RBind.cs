/*
 * Binds DataTables to list controls: the three public binders all hand off to one routine through
 * the shared ListControl base, and BindCheckedCheckBoxList then marks items of an already bound
 * CheckBoxList as selected.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace Minedor.ClassLibrary
{
    /// <summary>
    /// 列表控件数据绑定
    /// </summary>
    public class RBind
    {
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        /// <param name="drp">下拉列表</param>
        /// <param name="dt">数据</param>
        /// <param name="textField">显示文字的字段</param>
        /// <param name="valueField">值的字段</param>
        public static void BindDropDownList(DropDownList drp, DataTable dt, string textField, string valueField)
        {
            BindList(drp, dt, textField, valueField);
        }

        /// <summary>
        /// 绑定列表框
        /// </summary>
        public static void BindListBox(ListBox lst, DataTable dt, string textField, string valueField)
        {
            BindList(lst, dt, textField, valueField);
        }

        /// <summary>
        /// 绑定复选框列表
        /// </summary>
        public static void BindCheckBoxList(CheckBoxList chklst, DataTable dt, string textField, string valueField)
        {
            BindList(chklst, dt, textField, valueField);
        }

        /// <summary>
        /// 选中复选框列表中值在values内的项
        /// </summary>
        public static void BindCheckedCheckBoxList(CheckBoxList chklst, string[] values)
        {
            // This must run after the list is bound, because FindByValue only searches existing
            // items. Values with no matching item are skipped, items already selected stay
            // selected, and a null array throws NullReferenceException.
            foreach (string value in values)
            {
                ListItem item = chklst.Items.FindByValue(value);
                if (item != null)
                    item.Selected = true;
            }
        }

        private static void BindList(ListControl list, DataTable dt, string textField, string valueField)
        {
            list.DataSource = dt;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            // DataBind rebuilds the items from dt using the named columns, so a field name that is
            // missing from the table raises an exception here.
            list.DataBind();
        }
    }
}
