/*
 * Runs the final boss encounter. The boss follows the main character's height, and when it reaches
 * the character it shows sprites matching the character's form, takes a hit, and stops and hides
 * the character. Health is stored in saved Progress as lastBossHealth and shown as a fraction of
 * bossHealth. The movie clip drives the rest through events: "askForStop" goes to OnAskForStop and
 * "explodeForReal" goes to SendMainChar, which hands the character back. After contact the
 * puppet's "update" slot switches from update to updateAfter, and "update2" runs updateToCenter
 * only until it first fires.
 */
using System;
using System.Linq;

using UnityEngine;

using DG.Tweening;

public class LastBoss : Base {
	public Transform charPosTransform;
	public static LastBoss instance;
	/// <summary>
	/// Full health. The saved value is divided by this for the lifebar, so 500 remaining shows as
	/// 0.5.
	/// </summary>
	public static float bossHealth = 1e3f;

	public MovieClip mc;

	GameObject burritoGO;
	GameObject pineappleGO;
	GameObject polloGO;
	GameObject beastGO;

	GameObject beastGO2;
	GameObject burritoGO2;
	GameObject pineappleGO2;
	GameObject polloGO2;


	private float floatDiff;
	private float phase;
	private bool newRecording;
	private int vY;

	AudioObject aud;

	void OnInstantiate(){
		mc = GetComponentInChildren<MovieClip>();
		mc.Listen("askForStop", OnAskForStop);

		mc.Listen("explodeForReal", SendMainChar);


		burritoGO2 = mc.transform.FindChild("11_39").gameObject;
		polloGO2 = mc.transform.FindChild("12_40").gameObject;
		pineappleGO2 = mc.transform.FindChild("13_41").gameObject;
		beastGO2 = mc.transform.FindChild("10_38").gameObject;
		


		beastGO = mc.transform.FindChild("17_45").gameObject;
		burritoGO = mc.transform.FindChild("18_46").gameObject;
		polloGO = mc.transform.FindChild("19_47").gameObject;
		pineappleGO = mc.transform.FindChild("20_48").gameObject;
	
		FPI.inst.ShowLastBossLifebar();

		// Clamps carried-over health to the maximum. A saved 1200 becomes 1000, while a saved 640
		// stays and the bar resumes at 0.64.
		SaveObject.Get<Progress>().lastBossHealth = Mathf.Min(SaveObject.Get<Progress>().lastBossHealth, bossHealth);
		GameHelper.instance.UpdateLastBossHealth(SaveObject.Get<Progress>().lastBossHealth/bossHealth, true);

		UI.Get ("bossName", true).GetComponent<I2.Loc.Localize>().SetTerm("op last boss title");

		instance = this;

		pup.SetUpdate(update, "update");
		pup.SetUpdate(updateToCenter, "update2");
	}

	private void OnAskForStop(){
		// With savedByChili2 set, the character is parked on the burrito sprite and the clip
		// halts. Otherwise the cooking sound starts after a delay of 20 under the "sizzle" key and
		// the character is centred with centerBurrito3.
		if (MainChar.instance.savedByChili2) {
			MainChar.instance.transform.position = burritoGO.transform.position;
			mc.Stop();
			return;
		} else {
			pup.WaitToDo(()=>{
				aud = AudioController.Play("BB3_SFX_Final_Boss_Cooking_loop");
			}, 20, "sizzle");
			MainChar.instance.centerBurrito3(2);

		}
	}

	void updateToCenter(){
		// Fires once the boss is within 2000 units ahead of the character. Clearing "update2"
		// first keeps centerBurrito from being called again.
		if (this.x <= MainChar.instance.x + 2000) {
			pup.SetUpdate(null, "update2");
			MainChar.instance.centerBurrito(2);
		}
	}


	void update(){
		var p = transform.position;
		p.y = MainChar.instance.y;
		transform.position = p;

		// StopMainChar replaces the "update" slot, so this contact check triggers only once.
		if(this.x <= MainChar.instance.x){
			StopMainChar();
		}
		
	}

	void StopMainChar(){
		beastGO2.SetActive(MainChar.instance.isBeast);
		beastGO.SetActive(MainChar.instance.isBeast);
		// The burrito sprites stand for the plain form and show only when none of the three other
		// flags is set. The beast form has its own sprite in both sets.
		burritoGO.SetActive(!MainChar.instance.isPollo && !MainChar.instance.isPineapple && !MainChar.instance.isBeast);
		polloGO.SetActive(MainChar.instance.isPollo);
		pineappleGO.SetActive(MainChar.instance.isPineapple);

		burritoGO2.SetActive(!MainChar.instance.isPollo && !MainChar.instance.isPineapple && !MainChar.instance.isBeast);
		polloGO2.SetActive(MainChar.instance.isPollo);
		pineappleGO2.SetActive(MainChar.instance.isPineapple);
		

		enabled = false;
		// Damage is applied before StoppedByLastBoss, so the flag passed to it already reflects
		// whether this hit emptied the health.
		GetHurt(GameHelper.instance.generalSpeed);
		MainChar.instance.StoppedByLastBoss(this, SaveObject.Get<Progress>().lastBossHealth <= 0);
		
		pup.SetUpdate(updateAfter, "update");
		GameHelper.instance.shaker.Shock(0.2f, new Vector2(100, 0), 20, 0.1f);
		MainChar.instance.GetComponent<Renderer>().enabled = false;
		MainChar.instance.generalSpeed = 0;
	}

	void updateAfter(){
		floatDiff = Mathf.Sin(Mathf.Max(phase, 0)) * 40;
		phase += 0.08f;

		Vector3 v = transform.position;

		transform.position = v;
	}

	public void GetHurt(float p){
		AudioController.Play("BB3_SFX_Final_Boss_Impact");
		// Each hit costs 50 plus the argument. With a generalSpeed of 30, health 1000 drops to 920
		// and the bar to 0.92.
		SaveObject.Get<Progress>().lastBossHealth -= 50 + p;
		GameHelper.instance.UpdateLastBossHealth(SaveObject.Get<Progress>().lastBossHealth / bossHealth, false);

		if (SaveObject.Get<Progress>().lastBossHealth <= 0) {
			GetKilled();
		} else {
			mc.clip.stop();
			mc.gotoAndPlay("kickback");
			mc.Play();
			GameHelper.instance.UpdateMyHealth(0);

		}
	}

	void GetKilled(){
		AudioController.Play("BB3_SFX_Final_Explosion");
		// Cancels the character's pending "CompileRun" wait before the explosion animation plays.
		MainChar.instance.GetComponent<Puppet>().CancelWaitToDo("CompileRun");

		mc.gotoAndPlay("explode");
		MainChar.instance.centerBurrito4(2);
	}

	void SendMainChar(){
		// Runs on the clip's "explodeForReal" event. It places the character on the burrito
		// sprite, ends its boss and chili state, shows it again, and lets this puppet drive the
		// character's HurtUpdate before pooling. The boss health page hides after a delay of 10,
		// and OnHurt(false) runs after 1.
		MainChar.instance.transform.position = burritoGO.transform.position; 
		MainChar.instance.onLastBoss = false;
		MainChar.instance.EndChili();

		PuppetMaster.WaitToDo( ()=>{
			UI.GetPage("bossHealth", true).Hide(false, false);
		}, 10);

		MainChar.instance.GetComponent<Renderer>().enabled = true;
		pup.SetUpdate(MainChar.instance.HurtUpdate, "displayUpdate");
		pup.Pool();

		PuppetMaster.WaitToDo( ()=>{
			MainChar.instance.OnHurt(false);
		}, 1);

	}

	internal void GetHurtByChili() {
		pup.WaitToDo(()=>{
			// savedByChili2 is cleared after a delay of 10, not at once.
			MainChar.instance.savedByChili2 = false;
		}, 10);
		MainChar.instance.bigExplosion();
	}
}
