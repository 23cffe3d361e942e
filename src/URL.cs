/// <summary>
/// Store addresses. The ids are placeholders, to be set for a release.
/// </summary>
public static class URL
{
	public static string GetStoreURL() {
		return "https://play.google.com/store/apps/details?id=com.example.escape";
	}

	public static string OtherAppURL() {
		return "https://play.google.com/store/apps/developer?id=Example";
	}

	public static string HelpTheCat1URL() {
		return "https://play.google.com/store/apps/details?id=com.example.helpthecat1";
	}
}
