/*
 * Ethnicity values a user profile can take, including an other value.
 */
namespace FyberPlugin
{
	public enum UserEthnicity { asian, black, hispanic, indian, middle_eastern, native_american, pacific_islander, white, other };
}
