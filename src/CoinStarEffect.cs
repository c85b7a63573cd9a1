/*
 * Flies the object along a spline through the path point transforms. Each enable emits one burst
 * particle and starts the flight tween, and finishing the flight plays the alpha fade. Disabling
 * snaps the object to the second path point and rewinds the tweens for the next run.
 */
using UnityEngine;

public class CoinStarEffect : MonoBehaviour
{
	public TweenScale tweenScale1;

	public TweenScale tweenScale2;

	public TweenAlpha tweenAlpha;

	public ParticleSystem burst;

	public GameObject moveObject;

	public Transform[] pathPoints;

	public float time = 1f;

	public GoEaseType easeType;

	public float delay;

	private Vector3[] targets;

	private GoTweenConfig flyConfig;

	private GoSpline path;

	private void Awake()
	{
		this.ConvertPath();
	}

	private void OnEnable()
	{
		this.DoEffect();
	}

	private void OnDisable()
	{
		// Needs at least two path points, because index 1 is read here.
		base.transform.position = this.targets[1];
		this.tweenAlpha.Reset();
		this.tweenAlpha.enabled = false;
		this.tweenScale1.Reset();
		this.tweenScale1.enabled = true;
		this.tweenScale2.Reset();
		this.tweenScale2.enabled = true;
	}

	private void ConvertPath()
	{
		// Path positions are captured once in Awake, so moving the path point transforms later
		// does not change the flight path.
		this.targets = new Vector3[this.pathPoints.Length];
		for (int i = 0; i < this.pathPoints.Length; i++)
		{
			this.targets[i] = this.pathPoints[i].position;
		}
		this.path = new GoSpline(this.targets, false);
	}

	public void DoEffect()
	{
		this.burst.Emit(1);
		// The tween config is built on the first run and reused after that, so later changes to
		// easeType or delay have no effect.
		if (this.flyConfig == null)
		{
			this.flyConfig = new GoTweenConfig().positionPath(this.path, false, GoLookAtType.None, null).setEaseType(this.easeType).setDelay(this.delay).onComplete(delegate(AbstractGoTween completeHandle)
			{
				this.TweenComplete();
			});
		}
		Go.to(base.transform, this.time, this.flyConfig);
	}

	public void TweenComplete()
	{
		this.tweenAlpha.Play(true);
	}

	private void ShutOff()
	{
		NGUITools.SetActive(base.gameObject, false);
	}
}
