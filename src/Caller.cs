using System;

public class Caller
{
	public Caller() => throw null;
	public void Listen(string eventName, Action handler) => throw null;
	public void Listen<T>(string eventName, Action<T> handler) => throw null;
	public void CancelListen(string eventName, Action handler) => throw null;
	public void CancelListen<T>(string eventName, Action<T> handler) => throw null;
	public void CancelListen(string eventName) => throw null;
	public void Call(string eventName) => throw null;
	public void Call<T>(string eventName, T arg) => throw null;
	public bool Echo(string eventName) => throw null;
	public T[] Echo<T>(string eventName) => throw null;
}
