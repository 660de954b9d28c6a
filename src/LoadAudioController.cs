/*
 * Instantiates the "AudioController" resource at most once per run, guarded by the static loaded
 * flag. Every instance of this component destroys its own object, including when stubbing is set.
 */
using UnityEngine;


public class LoadAudioController : MonoBehaviour {
	public static bool loaded;
	private static ResourceRequest req;
	private bool isDestroyed;
	public static bool stubbing;


	void Awake () {
		if(stubbing){
			isDestroyed = true;
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		if (!loaded) {
			loaded = true;
			Instantiate(Resources.Load("AudioController"));
			Destroy (gameObject);
		} else {
			isDestroyed = true;
			Destroy (gameObject);
		}
	}
	
}
