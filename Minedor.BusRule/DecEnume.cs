using Minedor.Entity;
using Minedor.Access;
using Websharp.Data;  
using Minedor.BusFacade;
using Websharp.Data.Adapter;

namespace Minedor.BusRule
{
    enum DectionaryValue
    {
        //应用权限
        AppAllow = 1,
        //查看崖柏
        ViewDare = 5,
        //付款类型
        PayTypes = 8,
        //日志类型
        LogTypes = 12,
        //任务状态
        TaskStates = 20,
        //发布任务
        AddTaskState = 26,
        //崖柏评论状态
        DareState = 31,
        DelayState = 36,
        //定制状态
        LodState = 41,
        //缺货登记
        FillReqState = 45,
        PickReq = 50,
        //评论状态
        MarketState = 55,
        //孝敬方式
        TaskGetMoney = 61,
        //任务优先级
        TaskPriGrade = 66,
        //卡类型
        CardType = 73,
        //汇款方式
        GetMoneyType = 81,
        //审核状态
        AuditState = 85,
        //收款方式
        CustomerPay = 89,
        //实名验证类型
        RealNameChkType = 100,
        //提问状态
        IAskContentStatu = 400,
        //申请类型
        AppType = 410,
        //消息类型
        MsgType = 420,
        //订单类型
        OrderDetailState = 200,
        GoodsState = 300,
        OrderState = 250
    }
}
