/*
 * Builds HTML OPTION lists for category dropdowns from Iask_CatFac rows, using IaskCatID as each
 * value and IaskCatName as the text.
 */
using System.Text;
using Minedor.BusFacade;
namespace Minedor.UICode
{
	public class Scriptpre :PageBase
	{
		protected string getThemsSelect()
		{

			StringBuilder sb = new StringBuilder();
			foreach  (System.Data.DataRow   group in Iask_CatFac.GetTreeListForDrpListIask().Rows)   
			{
				sb.Append("<OPTION value=\"" + group["IaskCatID"].ToString() + "\" >" + group["IaskCatName"].ToString() + "</OPTION>");
			}
			return sb.ToString(); 


		}
		protected string getBigThemsSelect()
		{

			StringBuilder sb = new StringBuilder();
			// Only categories whose parent is 000000 are listed here, unlike the full tree in
			// getThemsSelect.
			foreach  (System.Data.DataRow   group in Iask_CatFac.GetListByParID("000000").Rows)   
			{
				sb.Append("<OPTION value=\"" + group["IaskCatID"].ToString() + "\" >" + group["IaskCatName"].ToString() + "</OPTION>");
			}
			return sb.ToString(); 


		}
	}
}
