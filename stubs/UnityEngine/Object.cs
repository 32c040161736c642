// Stand-in for the Unity engine: objects, components, transforms, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        internal void Check()
        {
            if (destroyed)
                throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        /// <summary>
        /// A destroyed object compares equal to null, as in the engine.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : o is null && this == null;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneTree(null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.RemapFields(map);
            if (!Engine.loading)
                Engine.Activate(clone);
            return (T)map[original];
        }

        /// <summary>
        /// The object goes at the end of the frame; until then it is still there.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null) return;
            Engine.destroyQueue.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.SceneObjects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is T t) return t;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool prefab;
        private string objectTag = "Untagged";
        private readonly Transform objectTransform;

        public GameObject(string name) : this(name, false) { }

        /// <summary>
        /// A UI object gets a RectTransform in place of a Transform.
        /// </summary>
        public GameObject(string name, bool ui)
        {
            this.name = name;
            objectTransform = ui ? new RectTransform() : new Transform();
            objectTransform.owner = this;
            components.Add(objectTransform);
            Engine.objects.Add(this);
        }

        internal Transform transform_() => objectTransform;
        /// <summary>
        /// Any string is taken as a tag here, while Unity throws when the tag is not defined in its
        /// tag list.
        /// </summary>
        public string tag { get { Check(); return objectTag; } set { Check(); objectTag = value; } }
        public Transform transform { get { Check(); return objectTransform; } }
        public GameObject gameObject { get { Check(); return this; } }
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => !destroyed && activeSelfFlag && (objectTransform.parent is null || objectTransform.parent.owner.activeInHierarchy);
        internal bool isPrefab => objectTransform.parent is null ? prefab : objectTransform.parent.owner.isPrefab;

        /// <summary>
        /// No OnEnable or OnDisable call is made here, which Unity makes on the enabled scripts of
        /// the object.
        /// </summary>
        public void SetActive(bool value)
        {
            Check();
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            if (!was && activeInHierarchy && !Engine.loading && !isPrefab)
                Engine.Activate(this);
            if (was && !activeInHierarchy)
                foreach (Animator a in GetComponentsInChildren<Animator>(true)) a.Stop();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            Check();
            T c = new T();
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy && !Engine.loading && !isPrefab)
                Engine.Awake(m);
            return c;
        }

        public T GetComponent<T>()
        {
            Check();
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            Check();
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            Check();
            var found = new List<T>();
            Collect(this, found, includeInactive);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !go.activeSelfFlag) return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.objectTransform.children)
                Collect(child.owner, found, includeInactive);
        }

        /// <summary>
        /// Calls the named method on every script of this object that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            Check();
            // A method that no script has is skipped silently, while the default RequireReceiver
            // option in Unity logs an error.
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(m, methodName);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.SceneObjects.FirstOrDefault(g => g.activeInHierarchy && g.objectTag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.SceneObjects.Where(g => g.activeInHierarchy && g.objectTag == tag).ToArray();
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(name, objectTransform is RectTransform);
            map[this] = clone;
            clone.objectTag = objectTag;
            clone.activeSelfFlag = activeSelfFlag;
            objectTransform.CopyTo(clone.objectTransform);
            map[objectTransform] = clone.objectTransform;
            if (parent != null) clone.objectTransform.SetParent(parent, false);
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component copy = c.CloneFor(clone);
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in objectTransform.children.ToList())
                child.owner.CloneTree(clone.objectTransform, map);
            return clone;
        }

        /// <summary>
        /// Public fields that point inside the copied tree point at the copy's parts.
        /// </summary>
        internal void RemapFields(Dictionary<Object, Object> map)
        {
            foreach (Object o in map.Values)
            {
                if (!(o is MonoBehaviour m)) continue;
                foreach (FieldInfo f in m.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (f.GetValue(m) is Object target && map.TryGetValue(target, out Object copy))
                        f.SetValue(m, copy);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { Check(); return owner; } }
        public Transform transform => gameObject.transform;
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        /// <summary>
        /// Built-in parts copy their whole state; scripts are made anew with their public fields.
        /// </summary>
        internal virtual Component CloneFor(GameObject go)
        {
            Component copy = (Component)MemberwiseClone();
            copy.owner = go;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so switching it calls no OnEnable or OnDisable, unlike the
        /// enabled property in Unity.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component CloneFor(GameObject go)
        {
            var copy = (MonoBehaviour)Activator.CreateInstance(GetType());
            copy.owner = go;
            copy.enabled = enabled;
            // Only public fields are copied, including any that Unity would not serialize, and
            // private serialized fields keep their defaults. Unity's Instantiate copies exactly
            // the serialized fields.
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                f.SetValue(copy, f.GetValue(this));
            return copy;
        }

        /// <summary>
        /// Runs the named method at once; the scripts only start plain methods by name.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            Engine.Call(this, methodName);
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        private float localAngle;

        public Transform parent => parentTransform;
        public Transform GetChild(int index) => children[index];

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentTransform is null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        /// <summary>
        /// The parent's rotation is not applied, so a child of a turned parent sits as if the
        /// parent were unturned. Unity rotates the local offset by the parent's world rotation.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parentTransform is null) return localPosition;
                Vector3 s = parentTransform.lossyScale;
                Vector3 p = parentTransform.position;
                return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z);
            }
            set
            {
                if (parentTransform is null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale;
                Vector3 p = parentTransform.position;
                localPosition = new Vector3(s.x == 0 ? 0 : (value.x - p.x) / s.x, s.y == 0 ? 0 : (value.y - p.y) / s.y, value.z - p.z);
            }
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, Mathf.Repeat(WorldAngle(), 360)); }
            set { localAngle = value.z - (parentTransform is null ? 0 : parentTransform.WorldAngle()); }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(0, 0, WorldAngle()); }
            set { eulerAngles = value.eulerAngles; }
        }

        private float WorldAngle() => localAngle + (parentTransform is null ? 0 : parentTransform.WorldAngle());

        /// <summary>
        /// Only the z part is added, while Unity's Rotate also turns about x and y.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            localAngle += eulers.z;
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            float angle = WorldAngle();
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
                eulerAngles = new Vector3(0, 0, angle);
            }
        }

        internal virtual void CopyTo(Transform t)
        {
            t.localPosition = localPosition;
            t.localScale = localScale;
            t.localAngle = localAngle;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        internal override void CopyTo(Transform t)
        {
            base.CopyTo(t);
            ((RectTransform)t).sizeDelta = sizeDelta;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
