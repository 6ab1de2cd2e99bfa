namespace Minedor.Common.Validator
{
    // 只被 using 引用的命名空间(Member_myanswer、Member_myshare、Member_msgsend、Poweruserlist),其中没有用到的类
}
