/*
 * ComposeType picks Text or Gift; ServiceResult has Success as 0, so Success is its default.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public enum ComposeType
    {
        Text,
        Gift
    }

    public enum ServiceResult
    {
        Success,
        Failure
    }
}
