// A plain stand-in for the Unity engine, which is not rebuilt here: the canvases, sprites and UI
// widgets that the game's scripts set, and the events that the scene wires to them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public class Sprite
	{
		public string name;
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent();
		public Image image => GetComponent<Image>();
	}

	/// <summary>The value is kept in 0..1; a changed value calls the onValueChanged listeners.</summary>
	public class Scrollbar : Behaviour
	{
		float current;
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float value
		{
			get => current;
			set
			{
				value = Math.Clamp(value, 0f, 1f);
				if (value == current) return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> calls = new List<Action>();
		public void AddListener(Action call) => calls.Add(call);
		public void Invoke() => calls.ForEach(c => c());
	}

	public class UnityEvent<T>
	{
		readonly List<Action<T>> calls = new List<Action<T>>();
		public void AddListener(Action<T> call) => calls.Add(call);
		public void Invoke(T arg) => calls.ForEach(c => c(arg));
	}
}
