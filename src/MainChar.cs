using System;
using UnityEngine;
using DG.Tweening;

public class MainChar : Base
{
	public static MainChar instance;
	public bool savedByChili2, isBeast, isPollo, isPineapple, onLastBoss, stomping, isPaparazzi;
	public float generalSpeed;
	public int stompPoints;
	int hurtFrames;

	protected override void Awake()
	{
		base.Awake();
		instance = this;
		isBeast = name.StartsWith("beast");
		isPollo = name.StartsWith("pollo");
		isPineapple = name.StartsWith("pineapple");
		generalSpeed = GameHelper.instance.generalSpeed;
	}

	// While a run plays the character moves right.
	void Update()
	{
		if (GameMaster.ingame && !GameMaster.paused) x += generalSpeed * Time.deltaTime;
	}

	// The boss stops the character (LastBoss then sets generalSpeed to 0); unless this hit killed it, the run ends.
	public void StoppedByLastBoss(LastBoss boss, bool killed)
	{
		onLastBoss = true;
		if (!killed) pup.WaitToDo(CompileRun, 120, "CompileRun");
	}

	void CompileRun()
	{
		FPI.saveMe = true;
		FPI.inst.ShowDebrief();
	}

	// The camera centres on the character in that many seconds.
	public void centerBurrito(int seconds) { GameHelper.instance.shaker.target.DOLocalMoveX(x, seconds); }
	public void centerBurrito3(int seconds) { centerBurrito(seconds); }
	public void centerBurrito4(int seconds) { centerBurrito(seconds); }

	public void EndChili()
	{
		savedByChili2 = false;
	}

	// Blinks while hurt.
	public void HurtUpdate()
	{
		if (hurtFrames > 0) GetComponent<Renderer>().enabled = --hurtFrames % 10 < 5;
	}

	// Launched back on its way, hurt for a second.
	public void OnHurt(bool b)
	{
		generalSpeed = GameHelper.instance.generalSpeed;
		hurtFrames = 60;
	}

	public void bigExplosion()
	{
		Puppet.instantiate("MainCharEffects/bigExplosion", transform.position);
	}

	public void flashExplosion()
	{
		FPI.inst.Flash();
	}

	public void TryToStompOnInput()
	{
		if (stomping || stompPoints < 100) return;
		stomping = true;
		stompPoints = 0;
		pup.WaitToDo(() => stomping = false, 30, "stomp");
	}

	public void SlowMoInstant(float timeScale, int frames, float b)
	{
		Time.timeScale = timeScale;
		PuppetMaster.WaitToDo(() => Time.timeScale = 1, frames, "slowMo");
	}

	// The pinata fairy stays until a "destroyFairies".
	public void SpawnPinataFairy()
	{
		var fairy = Puppet.instantiate("MainCharEffects/pinataFairy", transform.position);
		Action gone = null;
		gone = () => { GameMaster.caller.CancelListen("destroyFairies", gone); Destroy(fairy); };
		GameMaster.caller.Listen("destroyFairies", gone);
	}
}
