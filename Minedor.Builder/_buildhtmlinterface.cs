namespace Minedor.Builder
{
    /// <summary>
    /// 生成页面html的接口,由baselink实现
    /// </summary>
    public interface _buildhtmlinterface
    {
        /// <summary>
        /// 生成页面头部(title、meta、css、rss、js)
        /// </summary>
        string BuildHead(string title, string keywords, string rsslink, string othermeta);
    }
}
