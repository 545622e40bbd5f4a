// Stand-in for Google Mobile Ads: the two types that the banner client interface names, empty.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
