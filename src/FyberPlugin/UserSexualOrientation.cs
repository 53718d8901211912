/*
 * Orientation values for a user profile, including an unknown option.
 */
namespace FyberPlugin
{
	public enum UserSexualOrientation { straight, bisexual, gay, unknown };
}
