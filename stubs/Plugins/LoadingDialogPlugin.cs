// Stand-in for the native loading dialog plugin: there is no native dialog here to show or hide.
public class LoadingDialogPlugin
{
	public static void hide()
	{
	}
}
