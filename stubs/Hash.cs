// Stand-in for Boo.Lang.Hash, which no registry serves: a plain Hashtable.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable
	{
	}
}
