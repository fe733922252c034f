/*
 * Static helpers that open store pages with Application.OpenURL: one builds a rating link from
 * PACKAGE_NAME, the other opens MORE_APPS_URL.
 */
using UnityEngine;

public class AGameUtils : MonoBehaviour
{
	public static string PACKAGE_NAME = "com.example.limo.city.driver";
	public static string MORE_APPS_URL = "market://search?q=pub:ExampleStudio";

	public static void rateUsLink ()
	{
		string link = "https://play.google.com/store/apps/details?id=" + PACKAGE_NAME + "&hl=en";
		
		Application.OpenURL (link);
	}

	public static void moreAppsLink ()
	{
		Application.OpenURL (MORE_APPS_URL);
	}
}
