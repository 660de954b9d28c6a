using System;
using System.Collections.Generic;
using System.Reflection;

// String-keyed events: handlers heard by Call, answerers asked by Echo.
public class Caller
{
	readonly Dictionary<string, List<Delegate>> handlers = new Dictionary<string, List<Delegate>>();

	public void Listen(string eventName, Action handler) => Add(eventName, handler);
	public void Listen<T>(string eventName, Action<T> handler) => Add(eventName, handler);
	public void Listen<T>(string eventName, Func<T> answer) => Add(eventName, answer);
	public void CancelListen(string eventName, Action handler) => Remove(eventName, handler);
	public void CancelListen<T>(string eventName, Action<T> handler) => Remove(eventName, handler);
	public void CancelListen<T>(string eventName, Func<T> answer) => Remove(eventName, answer);
	public void CancelListen(string eventName) => handlers.Remove(eventName);

	// Every handler without a parameter runs: an expression lambda such as () => n++ binds to Listen<T>(Func<T>).
	public void Call(string eventName)
	{
		foreach(var d in Copy(eventName)){
			if(d is Action a) a();
			else if(d.Method.GetParameters().Length == 0) d.Method.Invoke(d.Target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public void Call<T>(string eventName, T arg)
	{
		foreach(var d in Copy(eventName)) (d as Action<T>)?.Invoke(arg);
	}

	// True when some answerer answers true.
	public bool Echo(string eventName)
	{
		bool yes = false;
		foreach(var d in Copy(eventName)) if(d is Func<bool> f && f()) yes = true;
		return yes;
	}

	public T[] Echo<T>(string eventName)
	{
		var answers = new List<T>();
		foreach(var d in Copy(eventName)) if(d is Func<T> f) answers.Add(f());
		return answers.ToArray();
	}

	void Add(string eventName, Delegate d)
	{
		List<Delegate> list;
		if(!handlers.TryGetValue(eventName, out list)) handlers[eventName] = list = new List<Delegate>();
		list.Add(d);
	}

	void Remove(string eventName, Delegate d)
	{
		List<Delegate> list;
		if(handlers.TryGetValue(eventName, out list)) list.Remove(d);
	}

	// Handlers added or removed during a call take effect from the next call.
	Delegate[] Copy(string eventName)
	{
		List<Delegate> list;
		return handlers.TryGetValue(eventName, out list) ? list.ToArray() : new Delegate[0];
	}
}
