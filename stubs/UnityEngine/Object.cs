// A plain stand-in for the Unity engine (the engine can't be had here): objects, components and
// transforms, with only the members that the game's scripts and the host call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661 // == treats a destroyed object as null; Equals stays by reference
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Gone => destroyed;

		public static bool operator ==(Object a, Object b) => Live(a) ? (object)a == b : !Live(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		static bool Live(Object o) => o is not null && !o.Gone;

		/// <summary>
		/// A clone at the original's place, active, out of the original's parent.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			var clone = original.Clone(null);
			clone.transform.position = original.transform.position;
			clone.transform.eulerAngles = original.transform.eulerAngles;
			clone.SetActive(true);
			return clone;
		}

		/// <summary>
		/// Takes the object, and with it its children, out of the scene.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		internal override bool Gone => destroyed || transform.parent is not null && transform.parent.gameObject.Gone;
		internal bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}

		// Copies name, tag, local transform values and each component's fields, with lists of their own,
		// then the children under the copy.
		internal GameObject Clone(Transform parent)
		{
			var clone = new GameObject(name) { tag = tag, active = active };
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localAngle = transform.localAngle;
			clone.transform.localScale = transform.localScale;
			foreach (var component in components)
			{
				var copy = component.Copy();
				copy.gameObject = clone;
				foreach (var field in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.GetValue(copy) is IList list && !field.FieldType.IsArray)
					{
						field.SetValue(copy, System.Activator.CreateInstance(list.GetType(), list));
					}
				}
				clone.components.Add(copy);
			}
			foreach (var child in Engine.objects.Where(o => o.transform.parent == transform).ToList())
			{
				child.Clone(clone.transform);
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal override bool Gone => gameObject.Gone;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>
	/// Position, turn about z and scale; a child's position and turn follow its parent's.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal float localAngle;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		float angle => (parentTransform is null ? 0 : parentTransform.angle) + localAngle;
		public Quaternion rotation => new Quaternion(angle);

		public Vector3 eulerAngles
		{
			get => new Vector3(0, 0, Mathf.Repeat(angle, 360));
			set => localAngle += value.z - angle;
		}

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : new Quaternion(-parentTransform.angle) * (value - parentTransform.position);
		}

		// Setting the parent keeps the world position and turn.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var (worldPosition, worldAngle) = (position, angle);
				parentTransform = value;
				position = worldPosition;
				localAngle += worldAngle - angle;
			}
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate(Vector3 eulers)
		{
			localAngle += eulers.z;
		}
	}
}
