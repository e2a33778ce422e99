// Stand-in for UnityEngine 4.x animation and audio: Animator and Animation keep parameters, states
// and clip lengths and advance with scaled time; animation events that a scene builder names are
// sent as messages. AudioSource keeps its state and plays for its clip's length; nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal interface ITicking { void Tick(float dt); }

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public WrapMode preWrapMode, postWrapMode;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public static AnimationCurve Linear(float t0, float v0, float t1, float v1) { return new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1)); }
		/// <summary>
		/// Returns a straight line here, while Unity's EaseInOut gives a smooth curve with flat
		/// tangents at both ends.
		/// </summary>
		public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) { return Linear(t0, v0, t1, v1); }

		// Piecewise linear between keys; the loop wrap modes repeat over the keys' span.
		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0)
				return 0;
			float start = keys[0].time, end = keys[keys.Length - 1].time;
			if (end > start && time > end && (postWrapMode == WrapMode.Loop || postWrapMode == WrapMode.PingPong))
				time = start + Mathf.Repeat(time - start, end - start);
			if (time <= start)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					float span = keys[i].time - keys[i - 1].time;
					// Tangents are ignored here, while Unity interpolates between keys along the
					// curve shaped by their in and out tangents.
					return span <= 0 ? keys[i].value : Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / span);
				}
			return keys[keys.Length - 1].value;
		}
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length = 1, weight;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationClip clip;
		public float normalizedTime { get { return length > 0 ? time / length : 1; } set { time = value * length; } }
	}

	// Events that a builder names: at this time of the clip (or after the parameter is set), send the
	// message; with a repeat, again every repeat seconds while the parameter stays on, as a looping clip does.
	public struct AnimationMark { public string key, message; public float time, repeat; }

	public class Animation : Behaviour, ITicking, System.Collections.IEnumerable
	{
		public List<AnimationState> states = new List<AnimationState>();
		public List<AnimationMark> marks = new List<AnimationMark>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;

		public void AddClip(AnimationClip c, string name)
		{
			states.RemoveAll(s => s.name == name);
			states.Add(new AnimationState { name = name, length = c.length, clip = c, wrapMode = c.wrapMode });
		}
		public void AddClip(string name, float length) { AddClip(new AnimationClip { name = name, length = length }, name); }
		public void AddEvent(string clipName, float time, string message) { marks.Add(new AnimationMark { key = clipName, time = time, message = message }); }

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool isPlaying { get { return states.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null)
			{
				Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in states)
				if (o != s)
					o.enabled = false;
			if (!s.enabled && (s.speed >= 0 ? s.time >= s.length : s.time <= 0))
				s.time = s.speed >= 0 ? 0 : s.length;
			s.enabled = true;
			s.weight = 1;
			return true;
		}
		/// <summary>
		/// All three CrossFade overloads jump straight to the state, with no blend, whatever fade
		/// length is passed. Unity fades the weights over the fade length instead.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name); }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		public System.Collections.IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		void ITicking.Tick(float dt)
		{
			if (!enabled)
				return;
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled)
					continue;
				float before = s.time;
				s.time += dt * s.speed;
				foreach (AnimationMark m in marks.ToArray())
					if (m.key == s.name && ((before < m.time && s.time >= m.time) || (before > m.time && s.time <= m.time)))
						SendMessage(m.message, SendMessageOptions.DontRequireReceiver);
				bool loops = (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || wrapMode == WrapMode.Loop) && s.wrapMode != WrapMode.Once;
				if (loops && s.length > 0)
					s.time = Mathf.Repeat(s.time, s.length);
				else if (s.time >= s.length || s.time <= 0)
				{
					s.time = Mathf.Clamp(s.time, 0, s.length);
					if (s.wrapMode != WrapMode.ClampForever)
						s.enabled = false;
				}
			}
		}
	}

	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		public int nameHash;
		public float normalizedTime, length;
		public bool loop;
		public bool IsName(string name) { return nameHash == Animator.StringToHash(name) || nameHash == Animator.StringToHash("Base Layer." + name); }
		/// <summary>
		/// Always false in this stub, while Unity compares the tag set on the current state.
		/// </summary>
		public bool IsTag(string tag) { return false; }
	}

	// States that a builder names: a parameter that turns on enters the state for its length.
	// Events keyed "!name" follow the parameter turning off, as the clip that ends then would send them.
	public struct AnimatorStateDef { public string name, parameter; public float length; public bool loop; }

	public class Animator : Behaviour, ITicking
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public List<AnimatorStateDef> stateDefs = new List<AnimatorStateDef>();
		public List<AnimationMark> marks = new List<AnimationMark>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1;
		public bool applyRootMotion;
		public int layerCount = 1;
		public AnimatorCullingMode cullingMode;
		readonly float[] layerWeights = new float[8];
		// Events on their way: time left, the event, and whether it is a repeat of one already sent.
		readonly List<(float left, AnimationMark mark, bool again)> due = new List<(float, AnimationMark, bool)>();
		int current = -1;
		float stateTime;

		public void AddState(string name, string parameter, float length, bool loop)
		{
			stateDefs.Add(new AnimatorStateDef { name = name, parameter = parameter, length = length, loop = loop });
		}
		public void AddEvent(string parameter, float time, string message, float repeat = 0) { marks.Add(new AnimationMark { key = parameter, time = time, message = message, repeat = repeat }); }

		public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }

		void Set(string name, object value)
		{
			object old;
			bool wasOn = parameters.TryGetValue(name, out old) && IsOn(old);
			parameters[name] = value;
			if (IsOn(value) && !wasOn)
				TurnedOn(name);
			else if (wasOn && !IsOn(value))
				TurnedOn("!" + name);
		}
		static bool IsOn(object v) { return v is bool ? (bool)v : v is int ? (int)v != 0 : v is float ? (float)v != 0 : false; }
		void TurnedOn(string name)
		{
			foreach (AnimationMark m in marks)
				if (m.key == name)
					due.Add((m.time, m, false));
			int s = stateDefs.FindIndex(d => d.parameter == name);
			if (s >= 0)
			{
				current = s;
				stateTime = 0;
			}
		}
		public void SetBool(string name, bool value) { Set(name, value); }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetInteger(string name, int value) { Set(name, value); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		/// <summary>
		/// Damp time and delta time are ignored, so the value is set at once. Unity moves the
		/// parameter toward the value over the damp time.
		/// </summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0; }
		/// <summary>
		/// The trigger goes back to false within this call and sends no "!" event, since the last
		/// write skips Set. Unity keeps a trigger set until a transition uses it.
		/// </summary>
		public void SetTrigger(string name) { parameters.Remove(name); Set(name, true); parameters[name] = false; }
		public void SetLayerWeight(int layer, float weight) { layerWeights[layer] = weight; }
		public void Play(string state) { int s = stateDefs.FindIndex(d => d.name == state); if (s >= 0) { current = s; stateTime = 0; } }
		/// <summary>
		/// No blend here: the state is entered at once and its time restarts at zero.
		/// </summary>
		public void CrossFade(string state, float time) { Play(state); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			if (current < 0)
				return new AnimatorStateInfo { nameHash = StringToHash("Base Layer.Idle"), normalizedTime = stateTime, length = 1, loop = true };
			AnimatorStateDef d = stateDefs[current];
			return new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + d.name), normalizedTime = d.length > 0 ? stateTime / d.length : 1, length = d.length, loop = d.loop };
		}

		void ITicking.Tick(float dt)
		{
			if (!enabled)
				return;
			dt *= speed;
			stateTime += dt;
			if (current >= 0 && !stateDefs[current].loop && stateTime >= stateDefs[current].length)
			{
				AnimatorStateDef d = stateDefs[current];
				if (!GetBool(d.parameter))
					current = -1;
			}
			for (int i = 0; i < due.Count; i++)
				due[i] = (due[i].left - dt, due[i].mark, due[i].again);
			// A clip once entered sends its first pass; a looping clip sends again only while its parameter is on.
			foreach (var m in due.ToArray())
				if (m.left <= 0)
				{
					due.Remove(m);
					object on;
					bool stillOn = parameters.TryGetValue(m.mark.key, out on) && IsOn(on);
					if (m.again && !stillOn)
						continue;
					if (m.mark.repeat > 0 && stillOn)
						due.Add((m.left + m.mark.repeat, m.mark, true));
					SendMessage(m.mark.message, SendMessageOptions.DontRequireReceiver);
				}
		}
	}
	public enum AnimatorCullingMode { AlwaysAnimate, BasedOnRenderers }

	public class AudioClip : Object
	{
		public float length = 1;
		public int samples, channels = 1, frequency = 44100;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour, ITicking
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500, panLevel = 1, dopplerLevel = 1, spread;
		public bool loop, mute, playOnAwake = true, ignoreListenerPause, ignoreListenerVolume, bypassEffects;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		public float time;
		public bool isPlaying { get; private set; }
		public string lastPlayed;

		public void Play() { time = 0; isPlaying = clip != null; lastPlayed = clip == null ? null : clip.name; }
		/// <summary>
		/// Both delayed overloads start the clip at once, ignoring the delay that Unity waits
		/// before playing.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { isPlaying = false; }

		void ITicking.Tick(float dt)
		{
			if (!isPlaying || AudioListener.pause)
				return;
			time += dt * Math.Abs(pitch);
			if (clip != null && time >= clip.length)
			{
				if (loop)
					time = Mathf.Repeat(time, clip.length);
				else
					isPlaying = false;
			}
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
	}
}
