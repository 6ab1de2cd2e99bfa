/*
 * Keeps [Shop_pordertail] rows, which act as a user's cart lines and order details for gifts.
 * addgoods either raises the quantity on the user's existing line for a gift or inserts a new line
 * priced for the user's role. Update and delete go through the same Execute, which logs a failure
 * and throws a generic exception.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// Shop_pordertail Rule 规则类,实现对数据库表[Shop_pordertail](礼品购物车和订单明细)的数据操作
    /// </summary>
    public class Shop_pordertailRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Shop_pordertailRul() { }

        /// <summary>
        /// 把礼品放入用户的购物车:已有则数量加一,否则按用户角色的价格新增一条
        /// </summary>
        /// <param name="goodsid">礼品ID</param>
        /// <param name="user">当前用户</param>
        public void addgoods(string goodsid, User_Mst user)
        {
            // The lookup is by username and goods ID. A non-empty result is the user's existing
            // line for that gift.
            Shop_pordertail obj = Shop_pordertailFac.GetEntity(user.Username, goodsid);
            if (!obj.IsEmpty)
            {
                // Quantity goes up by one, and Point and Money stay as stored on the line, so a
                // price change after the first add is not picked up.
                obj.Num = obj.Num + 1;
                UpdateEntity(obj);
                return;
            }
            // The price depends on the goods and on user.RoleID, so users in different roles can
            // get different Point and Money values.
            Shop_pprice price = Shop_ppriceFac.GetGoodsprice(goodsid, user.RoleID);
            // For the insert branch, the fetched empty object is reused and every column is set
            // before writing.
            obj.Pdetailid = CreateID.GetIntID("Shop_pordertail", "pdetailid");
            obj.Username = user.Username;
            obj.Pgoodsid = goodsid;
            // A new line starts with state 0 and an empty order ID.
            obj.Pdetailstate = 0;
            obj.Porderid = "";
            obj.Point = price.Point;
            obj.Num = 1;
            obj.Money = price.Price;
            // delflag is written as a literal 0 and is not a parameter, so UpdateEntity never
            // changes it. The bool result is not used.
            Execute("Insert Into [Shop_pordertail] ([pdetailid], [username], [pgoodsid], [pdetailstate], [delflag], [porderid], [point], [num], [money]) Values(@pdetailid, @username, @pgoodsid, @pdetailstate, 0, @porderid, @point, @num, @money)", obj);
        }

        /// <summary>
        /// 更新[Shop_pordertail]的记录
        /// </summary>
        public bool UpdateEntity(Shop_pordertail obj)
        {
            // All columns except delflag are rewritten from the entity, keyed on pdetailid.
            return Execute("Update [Shop_pordertail] Set [username]=@username, [pgoodsid]=@pgoodsid, [pdetailstate]=@pdetailstate, [porderid]=@porderid, [point]=@point, [num]=@num, [money]=@money Where [pdetailid]=@pdetailid", obj);
        }

        /// <summary>
        /// 删除[Shop_pordertail]表中的记录
        /// </summary>
        public void DeleteEntity(int pdetailid)
        {
            Shop_pordertail obj = new Shop_pordertail();
            obj.Pdetailid = pdetailid;
            // The result is discarded, so callers cannot tell whether a row was removed; errors
            // still throw from Execute.
            Execute("Delete From [Shop_pordertail] Where [pdetailid]=@pdetailid", obj);
        }

        bool Execute(string strSql, Shop_pordertail obj)
        {
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@pdetailid", obj.Pdetailid);
            p.Add("@username", obj.Username);
            p.Add("@pgoodsid", obj.Pgoodsid);
            p.Add("@pdetailstate", obj.Pdetailstate);
            p.Add("@porderid", obj.Porderid);
            p.Add("@point", obj.Point);
            p.Add("@num", obj.Num);
            p.Add("@money", obj.Money);
            try
            {
                return new Access.Access().ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作Shop_pordertail表出错");
            }
        }
    }
}
