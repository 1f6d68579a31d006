/// <summary>
/// Saves the unlock that CLoadingPage reads back at start.
/// </summary>
public class CSaveStatus
{
	public static void saveUnlock(int iUnlock)
	{
		CLoadingPage.saveFile("Unlock", iUnlock.ToString());
	}
}
