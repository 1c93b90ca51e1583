/*
 * Holds compile-time string constants used as keys, IDs and settings for third-party services:
 * analytics, ad slots, social sharing logins, payment, crash reporting and a channel tag. Each
 * member is a public const string, so its value is copied into every calling assembly at compile
 * time, and changing one means rebuilding those callers.
 */
namespace BelviNia.Data
{
	public static class SDKData
	{
		public const string TjAppKey = "YOUR_APP_KEY";
		public const string UMENG_APPKEY = "YOUR_UMENG_APPKEY";
		public const string TalkingDataKey  = "";
		public const string ReyunKey = "YOUR_REYUN_KEY";

		public const string GdtAppId = "YOUR_GDT_APP_ID";
		public const string GdtBannerKey = "YOUR_GDT_BANNER_KEY";
		public const string GdtInsertKey = "YOUR_GDT_INSERT_KEY";
		public const string GdtNativeKey = "YOUR_GDT_NATIVE_KEY";
		public const string GdtSplashKey = "YOUR_GDT_SPLASH_KEY";
		/// <summary>
		/// This holds a number but is stored as a string, so any caller that needs a numeric value
		/// must parse it.
		/// </summary>
		public const string AwakeTime = "10";

		//WeChat
		public const string WeixinKey = "YOUR_WEIXIN_KEY";
		public const string WeixinSecret = "YOUR_WEIXIN_SECRET";

		//QQ
		public const string QqKey = "YOUR_QQ_KEY";
		public const string QqSecret = "YOUR_QQ_SECRET";

		//Sina
		public const string SinaKey = "YOUR_SINA_KEY";
		public const string SinaSecret = "YOUR_SINA_SECRET";

		//share link
		public const string SharePath = "https://www.taptap.com/app/42905";

		//IAP_PAY
		public const string IapPayAppId = "YOUR_IAPPAY_APP_ID";
		public const string IapPayWaresId = "1";
		/// <summary>
		/// These IDs are also numeric but kept as strings, so callers pass them unparsed.
		/// </summary>
		public const string IapPayCpId = "123456";

		public const string BuglyAppID = "YOUR_BUGLY_APP_ID";

		//RSA PRIVATEKEY
		public const string IapPayPrivateKey = "YOUR_IAPPAY_RSA_PRIVATE_KEY";
		//RSA PUBLICKEY
		public const string IapPayPublicKey = "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQClFS+ZLOzhDRbrUfIZF7h62OQk1WwBv7CLv5rvrY/eeas+LzQiVn8DEC4WH8I4q6xwiIKN8nfKAYJxpBcHv5Zqk6pzF6PnI0o0mrUgRBZDTF17tP3pl39VFF0YUs3VTgLXtScKiUcax45io0jmnbVfCPJGIkCnjrJXfIyBKEn8awIDAQAB";


		//dtsea
		public const string DtseaSlotId = "YOUR_DTSEA_SLOT_ID";


		/// <summary>
		/// A fixed tag for the channel this build reports.
		/// </summary>
		public const string ChannelId = "taptap";
	}

}
