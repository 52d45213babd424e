/*
 * Declares an empty interface with no members.
 */
namespace Zenmetor.Burstly.Internal
{
	public interface IBurstlyAPI
	{
	}
}
