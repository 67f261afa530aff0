// Stand-in for Unity's GameObject: a holder of components; the engine keeps the live ones in creation order.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) behaviour.Send("Awake");
			return component;
		}
	}
}
