// Stand-in for NGUI's EventDelegate (NGUI is not available here): a callback kept in a list (button clicks, tween
// finishes). Either a delegate, or a target MonoBehaviour plus a method name called by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate {
	public delegate void Callback();

	// A value the editor sets for a parameter of the method: a field or property of an object (the object itself
	// when no field is named), read when the delegate runs.
	[Serializable]
	public class Parameter {
		public UnityEngine.Object obj;
		public string field;

		Parameter() {
		}

		public Parameter(UnityEngine.Object obj, string field) {
			this.obj = obj;
			this.field = field;
		}

		public object value {
			get {
				string name = this.field;
				if (string.IsNullOrEmpty(name)) return obj;
				Type t = obj.GetType();
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				return f != null ? f.GetValue(obj) : t.GetProperty(name).GetValue(obj);
			}
		}
	}

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;
	Parameter[] mParameters = new Parameter[0];

	// For Instantiate, which copies delegates lists field by field.
	EventDelegate() {
	}

	public EventDelegate(Callback call) {
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName) {
		mTarget = target;
		mMethodName = methodName;
	}

	// The values set for the method's parameters, in order.
	public Parameter[] parameters {
		get { return mParameters; }
		set { mParameters = value; }
	}

	// Calls the delegate, or the named method of the target (none if the target was destroyed). Parameters of a
	// method get the values set for them, the others their default values.
	public bool Execute() {
		if (mCallback != null) {
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo method = null;
		for (Type t = mTarget.GetType(); t != null && method == null; t = t.BaseType) {
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (m.Name != mMethodName) continue;
				if (method == null || m.GetParameters().Length < method.GetParameters().Length) method = m;
			}
		}
		if (method == null) {
			Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName);
			return false;
		}
		ParameterInfo[] ps = method.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
			args[i] = i < mParameters.Length ? mParameters[i].value
				: ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
		try {
			method.Invoke(mTarget, args);
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
		}
		return true;
	}

	// Runs every delegate of the list (the list may change while it runs). An exception in one is logged, as NGUI
	// does on a device, and the others still run.
	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		for (int i = 0; i < list.Count; i++) {
			EventDelegate del = list[i];
			if (del == null) continue;
			try {
				del.Execute();
			} catch (Exception e) {
				Debug.LogException(e);
			}
		}
	}

	// Same callback: same delegate, or same target and method name (so a new EventDelegate removes an old one).
	public override bool Equals(object obj) {
		EventDelegate other = obj as EventDelegate;
		if (other == null) return false;
		if (mCallback != null || other.mCallback != null) return mCallback == other.mCallback;
		return ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName;
	}

	public override int GetHashCode() {
		if (mCallback != null) return mCallback.GetHashCode();
		return (mTarget == null ? 0 : mTarget.GetHashCode()) ^ (mMethodName == null ? 0 : mMethodName.GetHashCode());
	}
}
