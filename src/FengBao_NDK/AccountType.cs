/*
 * Account kinds; TYPE1 is pinned to 11, so TYPE2 through TYPE10 are 12 to 20.
 */
namespace FengBao_NDK
{
	public enum AccountType
	{
		ANONYMOUS, REGISTERED, SINA_WEIBO, QQ, QQ_WEIBO,ND91,TYPE1 = 11,TYPE2,TYPE3,TYPE4,TYPE5,TYPE6,TYPE7,TYPE8,TYPE9,TYPE10
	}
}
