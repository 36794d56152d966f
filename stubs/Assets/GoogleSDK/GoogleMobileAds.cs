// Asset stand-in (not the real mobile ads plugin): the custom native ad type named by the project's event args.
namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd
	{
	}
}
