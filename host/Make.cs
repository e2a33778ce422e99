using System.Collections.Generic;
using UnityEngine;

// Small helpers for the scene builders: objects under a parent, NGUI widgets, and buttons whose
// clicks NGUI would wire to public methods.
public static class Make
{
	public static GameObject Object(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Object(name, parent, active).AddComponent<T>();
	}

	public static UILabel Label(string name, Transform parent, string text = "", bool active = true)
	{
		UILabel label = Add<UILabel>(name, parent, active);
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, Transform parent, string spriteName = "", bool active = true)
	{
		UISprite sprite = Add<UISprite>(name, parent, active);
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A clickable sprite: NGUI's click reaches it through its collider.
	public static GameObject Button(string name, Transform parent, params EventDelegate[] onClick)
	{
		GameObject go = Sprite(name, parent, name).gameObject;
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButton>().onClick = new List<EventDelegate>(onClick);
		return go;
	}

	// A trigger sphere on the given layer; its kinematic body makes overlaps with static colliders count.
	public static SphereCollider Trigger(GameObject go, float radius, int layer)
	{
		go.layer = layer;
		SphereCollider sphere = go.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = radius;
		go.AddComponent<Rigidbody>().isKinematic = true;
		return sphere;
	}

	public static EventDelegate Call(MonoBehaviour target, string method, params object[] args)
	{
		return new EventDelegate(target, method, args);
	}

	public static GameObject Prefab(GameObject go)
	{
		return Engine.MakePrefab(go);
	}

	public static AudioSource Sound(string name, Transform parent, float length = 1)
	{
		AudioSource source = Add<AudioSource>(name, parent);
		source.playOnAwake = false;
		source.clip = new AudioClip { name = name, length = length };
		return source;
	}
}
