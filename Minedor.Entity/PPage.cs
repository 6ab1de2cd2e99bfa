// 命名空间Minedor.Entity.PPage: 两个页面文件导入了它,其中没有类型
namespace Minedor.Entity.PPage { }
