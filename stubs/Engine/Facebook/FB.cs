// Stand-in for the Facebook SDK for Unity: the SDK initialises, but Facebook cannot be reached here, so no one
// is ever logged in and a login answers with an error.
using Facebook;

public sealed class FB
{
    private FB()
    {
    }

    public static bool IsInitialized { get; private set; }

    public static bool IsLoggedIn
    {
        get { return false; }
    }

    public static string UserId
    {
        get { return string.Empty; }
    }

    public static string AccessToken
    {
        get { return string.Empty; }
    }

    public static void Init(InitDelegate onInitComplete)
    {
        IsInitialized = true;
        if (onInitComplete != null) onInitComplete();
    }

    public static void Login(string scope, FacebookDelegate callback)
    {
        if (callback != null) callback(new FBResult(null, "Facebook could not be reached."));
    }
}
