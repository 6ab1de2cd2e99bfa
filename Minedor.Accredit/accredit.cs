/*
 * Holds fixed licence settings as read-only static values, with an enum naming the kinds of
 * licence limit.
 */
namespace Minedor.Accredit
{
    public static class Accredit
	{
		public static readonly string username="localhost";
		public static readonly string serviceid="20070412-000004-00000-101";
        public static readonly string website = "localhost";
        public static readonly string AccreditTime = "2007-4-12";
		public static readonly string websiteurl="se9/HFErrai4arSKmj9NfUYKpG8WeBKz|yxONSusGtjVNA24zQHBrEDwwxFA8Ype9";
		public static readonly string websiteport="82";
		public static readonly AccreditType aType=AccreditType.NoLimit;
		public static readonly int LimitUserNum=10000;
	}

	/// <summary>
	/// Each member has an explicit number, so its value stays the same if members are reordered.
	/// </summary>
	public enum AccreditType
	{
		UserNumLimit=0,
		NoLimit=1,
		PowerLimit=2
	}
}
