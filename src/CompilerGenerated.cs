using System;
using UnityEngine;

/// <summary>
/// Delegate adapters that the UnityScript compiler made for CHomeScreen's finger handlers. Each
/// builds the event's delegate on the same target and method, so equal handlers give equal
/// delegates and -= removes what += added.
/// </summary>
public class CompilerGenerated
{
	public static class dg
	{
		public static FingerGestures.FingerDownEventHandler Adapt(Func<int, Vector2, bool> handler)
		{
			return (FingerGestures.FingerDownEventHandler)Delegate.CreateDelegate(typeof(FingerGestures.FingerDownEventHandler), handler.Target, handler.Method);
		}
	}

	public static class di
	{
		public static FingerGestures.FingerUpEventHandler Adapt(Func<int, Vector2, float, bool> handler)
		{
			return (FingerGestures.FingerUpEventHandler)Delegate.CreateDelegate(typeof(FingerGestures.FingerUpEventHandler), handler.Target, handler.Method);
		}
	}

	public static class dk
	{
		public static FingerGestures.FingerStationaryEventHandler Adapt(Action<int, Vector2> handler)
		{
			return (FingerGestures.FingerStationaryEventHandler)Delegate.CreateDelegate(typeof(FingerGestures.FingerStationaryEventHandler), handler.Target, handler.Method);
		}
	}

	public static class dl
	{
		public static FingerGestures.FingerMoveEventHandler Adapt(Func<int, Vector2, bool> handler)
		{
			return (FingerGestures.FingerMoveEventHandler)Delegate.CreateDelegate(typeof(FingerGestures.FingerMoveEventHandler), handler.Target, handler.Method);
		}
	}

	public static class dm
	{
		public static FingerGestures.FingerDragMoveEventHandler Adapt(Action<int, Vector2> handler)
		{
			return (FingerGestures.FingerDragMoveEventHandler)Delegate.CreateDelegate(typeof(FingerGestures.FingerDragMoveEventHandler), handler.Target, handler.Method);
		}
	}
}
