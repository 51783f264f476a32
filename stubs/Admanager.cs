// Stand-in for the ad network, which is not rebuilt: no ad is shown; asking for a video prints
// one line.
public class Admanager
{
	public static Admanager Instance = new Admanager();

	public void showvideo()
	{
		System.Console.WriteLine("ad: a video ad was asked for");
	}
}
