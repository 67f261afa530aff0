// Stand-in for Unity's Object: a destroyed object compares equal to null.
namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		internal bool _destroyed;

		static bool IsNull(Object o)
		{
			return (object)o == null || o._destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object o)
		{
			o._destroyed = true;
			GameObject g = (GameObject)o;
			GameObject.live.Remove(g);
			foreach (Component c in g.components) c._destroyed = true;
		}
	}
}
