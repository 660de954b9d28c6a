using System;
using UnityEngine;

public class Puppet : MonoBehaviour
{
	public static GameObject instantiate(string path) => throw null;
	public static GameObject instantiate(string path, Vector3 position) => throw null;
	public void SetUpdate(Action update, string slot) => throw null;
	public void WaitToDo(Action act, int frames, string id = null, UpdatePhase updatePhase = UpdatePhase.Update) => throw null;
	public void CancelWaitToDo(string id) => throw null;
	public void Pool() => throw null;
	public void RegisterControl(InputPhase phase, KeyCode key, Action act, string id, int a, int b) => throw null;
	public void CancelTween(string id) => throw null;
}
