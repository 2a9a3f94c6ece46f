/*
 * Screen positions passed to IClientImpl.SetGravityForPopups; each member has an explicit integer
 * value rather than its declaration order.
 */
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Screen placement of popups.
    /// </summary>
    public enum Gravity
    {
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1,
    }
}
