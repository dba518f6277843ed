/// <summary>Shows a notice with a title on the social dialog.</summary>
public static class DialogNoticeControl
{
    public static void show(string title, string message)
    {
        DialogSocial.instance.ShowDialog(title + "\n" + message);
    }
}
