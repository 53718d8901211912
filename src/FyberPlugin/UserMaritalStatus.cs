/*
 * Marital status values a user profile can take, single through engaged.
 */
namespace FyberPlugin
{
	public enum UserMaritalStatus { single, relationship, married, divorced, engaged };
}
