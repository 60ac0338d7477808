// Stand-in for the Facebook SDK for Unity: Facebook cannot be reached here, so no one is ever logged in.
public sealed class FB
{
    private FB()
    {
    }

    public static bool IsLoggedIn
    {
        get { return false; }
    }

    public static string AccessToken
    {
        get { return string.Empty; }
    }
}
