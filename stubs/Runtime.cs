// Stand-in for Unity's runtime services: Time, Input and KeyCode set by the host each frame, Debug,
// Application (OpenURL only tells who listens), Screen, Gizmos, the yield instructions and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;

		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode
	{
		None, Backspace, Space, Exclaim, Minus, Question,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1
	}

	/// <summary>
	/// What the host set for this frame: the typed characters and the keys held; a key is down only on
	/// the first frame it is held. There is no mouse, so its axes stay 0.
	/// </summary>
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> last = new HashSet<KeyCode>();

		public static string inputString { get; private set; } = "";

		internal static void NextFrame(string typed, KeyCode[] keys)
		{
			last = held;
			held = new HashSet<KeyCode>(keys);
			inputString = typed ?? "";
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !last.Contains(key); }
		public static float GetAxis(string axisName) { return 0f; }
		public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
	}

	public static class Debug
	{
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>
		/// No browser is opened: the address goes to whoever listens.
		/// </summary>
		public static event Action<string> urlOpened;

		public static void OpenURL(string url)
		{
			if (urlOpened != null) urlOpened(url);
		}
	}

	public static class Screen
	{
		public static bool fullScreen;
	}

	public static class Gizmos
	{
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitUntil
	{
		internal readonly Func<bool> predicate;

		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type requiredComponent;

		public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}
}
